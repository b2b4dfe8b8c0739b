/*
 * Builds and parses OCP.1 protocol data units. Command, Response, Notification and KeepAlive each
 * lay out one message body that begins with its own length, except the keep-alive. Pdu then puts a
 * sync byte and a nine-byte header in front of the bodies. ReadPdu takes one whole PDU off a
 * stream using the header's size field, and Decode walks the bodies by their length prefixes into
 * Ocp1Message objects. Every field is written and read through Ocp1Codec, so the encoders and
 * Decode agree on the layout.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>AES70-3 OCP.1 PDU types.</summary>
internal enum Ocp1MessageType : byte
{
    Command = 0,
    CommandResponseRequired = 1,
    Notification = 2,
    Response = 3,
    KeepAlive = 4
}

/// <summary>The OcaStatus values the engine itself produces.</summary>
internal static class Ocp1Status
{
    internal const byte OK = 0;
    internal const byte BadONo = 5;
    internal const byte InvalidRequest = 9;
    internal const byte ProcessingFailed = 10;
    internal const byte BadMethod = 11;
    internal const byte Timeout = 13;
}

/// <summary>One decoded OCP.1 message; the fields set depend on Type.</summary>
internal sealed class Ocp1Message
{
    internal Ocp1MessageType Type;
    internal uint Handle;
    internal uint TargetONo;
    internal ushort MethodLevel;
    internal ushort MethodIndex;
    internal byte Status;
    internal byte ParamCount;
    /// <summary>The parameter bytes; for a notification: context and event data.</summary>
    internal byte[] Parameters;
    internal byte[] Context;
    internal uint EmitterONo;
    internal ushort EventLevel;
    internal ushort EventIndex;
    internal byte[] EventParameters;
    internal uint HeartbeatMilliseconds;
}

/// <summary>Encodes and decodes OCP.1 PDUs (AES70-3, big-endian).</summary>
internal static class Ocp1Pdu
{
    internal const byte Sync = 0x3B;
    internal const ushort ProtocolVersion = 1;
    /// <summary>Header bytes after the sync byte: version, PDU size, type, message count.</summary>
    internal const int HeaderSize = 9;

    /// <summary>
    /// Wraps a single command body in its own PDU. The PDU type, not a body field, records whether
    /// a response is required.
    /// </summary>
    internal static byte[] Command(bool responseRequired, uint handle, uint targetONo, ushort level, ushort index, byte paramCount, byte[] parameters)
    {
        return Pdu(responseRequired ? Ocp1MessageType.CommandResponseRequired : Ocp1MessageType.Command,
                   CommandBody(handle, targetONo, level, index, paramCount, parameters));
    }

    internal static byte[] CommandBody(uint handle, uint targetONo, ushort level, ushort index, byte paramCount, byte[] parameters)
    {
        parameters = parameters ?? new byte[0];
        var d = new List<byte>(17 + parameters.Length);
        // The body length counts its own four bytes: length 4, handle 4, target 4, level 2, index
        // 2, count 1, giving 17. With 3 parameter bytes it is 20.
        Ocp1Codec.WriteUint32(d, 17u + (uint)parameters.Length);
        Ocp1Codec.WriteUint32(d, handle);
        Ocp1Codec.WriteUint32(d, targetONo);
        Ocp1Codec.WriteUint16(d, level);
        Ocp1Codec.WriteUint16(d, index);
        Ocp1Codec.WriteUint8(d, paramCount);
        Ocp1Codec.WriteBytes(d, parameters);
        return d.ToArray();
    }

    internal static byte[] Response(uint handle, byte status, byte paramCount, byte[] parameters)
    {
        parameters = parameters ?? new byte[0];
        var d = new List<byte>(10 + parameters.Length);
        // The fixed part is length 4, handle 4, status 1 and count 1, giving 10. Decode checks the
        // same sum for responses.
        Ocp1Codec.WriteUint32(d, 10u + (uint)parameters.Length);
        Ocp1Codec.WriteUint32(d, handle);
        Ocp1Codec.WriteUint8(d, status);
        Ocp1Codec.WriteUint8(d, paramCount);
        Ocp1Codec.WriteBytes(d, parameters);
        return Pdu(Ocp1MessageType.Response, d.ToArray());
    }

    internal static byte[] Notification(uint targetONo, ushort level, ushort index, byte paramCount, byte[] context,
                                        uint emitterONo, ushort eventLevel, ushort eventIndex, byte[] eventParameters)
    {
        context = context ?? new byte[0];
        eventParameters = eventParameters ?? new byte[0];
        var d = new List<byte>();
        // 23 is length 4, target 4, level 2, index 2, count 1, the context's 2-byte length prefix,
        // emitter 4, event level 2 and event index 2. It holds only while WriteBlob writes a
        // 2-byte prefix, which Decode reads back with Get16.
        Ocp1Codec.WriteUint32(d, 23u + (uint)context.Length + (uint)eventParameters.Length);
        Ocp1Codec.WriteUint32(d, targetONo);
        Ocp1Codec.WriteUint16(d, level);
        Ocp1Codec.WriteUint16(d, index);
        Ocp1Codec.WriteUint8(d, paramCount);
        Ocp1Codec.WriteBlob(d, context);
        Ocp1Codec.WriteUint32(d, emitterONo);
        Ocp1Codec.WriteUint16(d, eventLevel);
        Ocp1Codec.WriteUint16(d, eventIndex);
        Ocp1Codec.WriteBytes(d, eventParameters);
        return Pdu(Ocp1MessageType.Notification, d.ToArray());
    }

    /// <summary>Whole seconds up to 65535 go as uint16 seconds, anything else as uint32 milliseconds.</summary>
    internal static byte[] KeepAlive(uint heartbeatMilliseconds)
    {
        var d = new List<byte>(4);
        // 5000 ms goes as the uint16 value 5. 1500 ms, or 65536000 ms (65536 seconds), goes as the
        // uint32 millisecond value. Decode tells the two forms apart by a body of 2 or 4 bytes.
        if (heartbeatMilliseconds % 1000 == 0 && heartbeatMilliseconds / 1000 <= ushort.MaxValue)
            Ocp1Codec.WriteUint16(d, (ushort)(heartbeatMilliseconds / 1000));
        else
            Ocp1Codec.WriteUint32(d, heartbeatMilliseconds);
        return Pdu(Ocp1MessageType.KeepAlive, d.ToArray());
    }

    internal static byte[] Pdu(Ocp1MessageType type, params byte[][] messages)
    {
        // The size field counts the header and all bodies but not the sync byte, which is why the
        // buffer below reserves 1 + size.
        uint size = HeaderSize;
        foreach (byte[] m in messages)
            size += (uint)m.Length;
        var d = new List<byte>(1 + (int)size);
        Ocp1Codec.WriteUint8(d, Sync);
        Ocp1Codec.WriteUint16(d, ProtocolVersion);
        Ocp1Codec.WriteUint32(d, size);
        Ocp1Codec.WriteUint8(d, (byte)type);
        // The count is truncated to 16 bits. A keep-alive passes one body, so it reports one
        // message.
        Ocp1Codec.WriteUint16(d, (ushort)messages.Length);
        foreach (byte[] m in messages)
            Ocp1Codec.WriteBytes(d, m);
        return d.ToArray();
    }

    /// <summary>Reads one PDU (sync byte included) from a stream; skips bytes until a sync byte; null at end of stream; a PDU over maxPduSize ends the stream (InvalidDataException).</summary>
    internal static byte[] ReadPdu(Stream stream, uint maxPduSize)
    {
        int c;
        do
        {
            // Bytes before a sync byte are dropped, which lets a reader skip garbage between PDUs.
            c = stream.ReadByte();
            if (c < 0)
                return null;
        } while (c != Sync);
        // The sync byte, version (2) and size (4) make seven bytes, so the size field sits at
        // offset 3.
        byte[] head = new byte[7];
        head[0] = Sync;
        if (!ReadFully(stream, head, 1, 6))
            return null;
        uint size = Get32(head, 3);
        // A size below 9 cannot hold the header. A size above the limit throws before any buffer
        // of that size is allocated.
        if (size < HeaderSize || size > maxPduSize)
            throw new InvalidDataException("OCP.1 PDU size " + size);
        byte[] pdu = new byte[1 + size];
        Buffer.BlockCopy(head, 0, pdu, 0, 7);
        // 1 + size bytes in all, minus the 7 already read, leaves size − 6. For the smallest PDU
        // (size 9) that is 3: the type and the message count.
        return ReadFully(stream, pdu, 7, (int)size - 6) ? pdu : null;
    }

    private static bool ReadFully(Stream stream, byte[] b, int offset, int count)
    {
        while (count > 0)
        {
            int n = stream.Read(b, offset, count);
            // Read returning zero means end of stream. A PDU cut off midway makes ReadPdu return
            // null rather than a short buffer.
            if (n <= 0)
                return false;
            offset += n;
            count -= n;
        }
        return true;
    }

    /// <summary>Decodes a whole PDU (sync byte included) into its messages.</summary>
    internal static List<Ocp1Message> Decode(byte[] pdu)
    {
        if (pdu.Length < 1 + HeaderSize || pdu[0] != Sync)
            throw new InvalidDataException("No OCP.1 PDU");
        if (Get16(pdu, 1) != ProtocolVersion)
            throw new InvalidDataException("OCP.1 protocol version " + Get16(pdu, 1));
        // end is the index just past the PDU's last byte. Any bytes after it in the array are
        // ignored.
        int end = 1 + (int)Get32(pdu, 3);
        if (end > pdu.Length)
            throw new InvalidDataException("Truncated OCP.1 PDU");
        Ocp1MessageType type = (Ocp1MessageType)pdu[7];
        int count = Get16(pdu, 8);
        var list = new List<Ocp1Message>(count);
        int p = 1 + HeaderSize;
        if (type == Ocp1MessageType.KeepAlive)
        {
            // A keep-alive ignores the message count. A 2-byte body is seconds and is scaled to
            // milliseconds; a 4-byte body is already milliseconds; any other size throws.
            uint ms = end - p == 2 ? Get16(pdu, p) * 1000u : end - p == 4 ? Get32(pdu, p) : throw new InvalidDataException("OCP.1 keep-alive size");
            list.Add(new Ocp1Message { Type = type, HeartbeatMilliseconds = ms });
            return list;
        }
        for (int i = 0; i < count; i++)
        {
            // The 4-byte length prefix must lie inside the PDU before it can be read.
            if (p + 4 > end)
                throw new InvalidDataException("Truncated OCP.1 message");
            // The length includes its own four bytes, so next points at the following message's
            // length prefix.
            int next = p + (int)Get32(pdu, p);
            var m = new Ocp1Message { Type = type };
            int q;
            switch (type)
            {
                case Ocp1MessageType.Command:
                case Ocp1MessageType.CommandResponseRequired:
                    // Ensures the fixed command fields fit inside the declared message length and
                    // that the message fits inside the PDU.
                    Check(p + 17, next, end);
                    m.Handle = Get32(pdu, p + 4);
                    m.TargetONo = Get32(pdu, p + 8);
                    m.MethodLevel = Get16(pdu, p + 12);
                    m.MethodIndex = Get16(pdu, p + 14);
                    m.ParamCount = pdu[p + 16];
                    q = p + 17;
                    break;
                case Ocp1MessageType.Response:
                    Check(p + 10, next, end);
                    m.Handle = Get32(pdu, p + 4);
                    m.Status = pdu[p + 8];
                    m.ParamCount = pdu[p + 9];
                    q = p + 10;
                    break;
                case Ocp1MessageType.Notification:
                    Check(p + 15, next, end);
                    m.TargetONo = Get32(pdu, p + 4);
                    m.MethodLevel = Get16(pdu, p + 8);
                    m.MethodIndex = Get16(pdu, p + 10);
                    m.ParamCount = pdu[p + 12];
                    q = p + 13;
                    // e lands past the 2-byte context length and the context bytes, at the emitter
                    // object number.
                    int e = q + 2 + Get16(pdu, q);
                    // The emitter (4) and the event level and index (2 + 2) must also fit before
                    // next.
                    Check(e + 8, next, end);
                    m.Context = Slice(pdu, q + 2, e);
                    m.EmitterONo = Get32(pdu, e);
                    m.EventLevel = Get16(pdu, e + 4);
                    m.EventIndex = Get16(pdu, e + 6);
                    m.EventParameters = Slice(pdu, e + 8, next);
                    break;
                default:
                    throw new InvalidDataException("OCP.1 PDU type " + (byte)type);
            }
            // For commands and responses this is everything after the fixed fields up to the
            // message's declared end.
            m.Parameters = Slice(pdu, q, next);
            list.Add(m);
            // Check already rejected lengths shorter than the fixed fields, so p always moves
            // forward and the loop cannot stall.
            p = next;
        }
        return list;
    }

    private static void Check(int needed, int next, int end)
    {
        // needed > next means the declared length is too short for the fields being read. next >
        // end means the message runs past the PDU.
        if (needed > next || next > end)
            throw new InvalidDataException("Bad OCP.1 message size");
    }

    /// <summary>
    /// Returns a copy, so the decoded message does not share the PDU buffer. Callers pass bounds
    /// already checked by Check.
    /// </summary>
    private static byte[] Slice(byte[] b, int from, int to)
    {
        byte[] r = new byte[to - from];
        Buffer.BlockCopy(b, from, r, 0, r.Length);
        return r;
    }

    /// <summary>
    /// Reads at a fixed offset without moving a caller's cursor; the ref position passed to the
    /// codec is a local copy.
    /// </summary>
    private static ushort Get16(byte[] b, int p)
    {
        ushort v;
        Ocp1Codec.ReadUint16(b, ref p, out v);
        return v;
    }

    private static uint Get32(byte[] b, int p)
    {
        uint v;
        Ocp1Codec.ReadUint32(b, ref p, out v);
        return v;
    }
}

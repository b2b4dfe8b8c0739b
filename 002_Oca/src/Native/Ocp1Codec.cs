/*
 * Encodes and decodes the OCP.1 wire primitives in big-endian order. Writers build wider integers
 * from narrower ones, and floats go out as their raw bit patterns. Readers share Take for bounds
 * checks. The compound readers (64-bit values, blobs, strings, lists) remember their start and
 * restore it if any later part fails. Strings carry a code-point count rather than a byte count,
 * so ReadString has to walk UTF-8 lead bytes to find where the string ends.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// OCP.1 (AES70-3) byte-level primitives, big-endian, shared by every native half and the OCP.1 engine.
/// Writes append to a growable List&lt;byte&gt;. Reads take from source at position and advance it; they return
/// false, leaving position unchanged, when the bytes run out or are malformed.
/// </summary>
internal static class Ocp1Codec
{
    /// <summary>
    /// Matches the shape of the Read methods so any of them can be passed to ReadList.
    /// </summary>
    internal delegate bool Reader<T>(byte[] source, ref int position, out T value);

    /// <summary>
    /// No byte-order mark is emitted, and invalid bytes throw on decode, which ReadString turns
    /// into a false return.
    /// </summary>
    internal static readonly UTF8Encoding Utf8 = new UTF8Encoding(false, true);

    internal static void WriteUint8(List<byte> d, byte v) { d.Add(v); }
    /// <summary>
    /// High byte first: 0x1234 is written as 0x12 then 0x34.
    /// </summary>
    internal static void WriteUint16(List<byte> d, ushort v) { d.Add((byte)(v >> 8)); d.Add((byte)v); }
    internal static void WriteUint32(List<byte> d, uint v) { WriteUint16(d, (ushort)(v >> 16)); WriteUint16(d, (ushort)v); }
    internal static void WriteUint64(List<byte> d, ulong v) { WriteUint32(d, (uint)(v >> 32)); WriteUint32(d, (uint)v); }
    internal static void WriteInt8(List<byte> d, sbyte v) { d.Add((byte)v); }
    internal static void WriteInt16(List<byte> d, short v) { WriteUint16(d, (ushort)v); }
    internal static void WriteInt32(List<byte> d, int v) { WriteUint32(d, (uint)v); }
    internal static void WriteInt64(List<byte> d, long v) { WriteUint64(d, (ulong)v); }
    /// <summary>
    /// Reinterprets the float's bits as a uint32, so the IEEE 754 pattern goes out unchanged.
    /// </summary>
    internal static unsafe void WriteFloat32(List<byte> d, float v) { WriteUint32(d, *(uint*)&v); }
    internal static void WriteFloat64(List<byte> d, double v) { WriteInt64(d, BitConverter.DoubleToInt64Bits(v)); }
    internal static void WriteBoolean(List<byte> d, bool v) { d.Add(v ? (byte)1 : (byte)0); }
    internal static void WriteBytes(List<byte> d, byte[] v) { d.AddRange(v); }

    /// <summary>OcaString: uint16 count of Unicode characters (code points), then the UTF-8 bytes.</summary>
    internal static void WriteString(List<byte> d, string v)
    {
        // The prefix counts code points while the body is UTF-8 bytes; for "A€" it is 2, followed
        // by four bytes.
        WriteUint16(d, (ushort)CharCount(v));
        d.AddRange(Utf8.GetBytes(v));
    }

    /// <summary>OcaBlob: uint16 byte count, then the bytes.</summary>
    internal static void WriteBlob(List<byte> d, byte[] v)
    {
        WriteUint16(d, (ushort)v.Length);
        d.AddRange(v);
    }

    /// <summary>Lists: uint16 item count, then the items.</summary>
    internal static void WriteList<T>(List<byte> d, ICollection<T> items, Action<List<byte>, T> write)
    {
        WriteUint16(d, (ushort)items.Count);
        foreach (T item in items)
        {
            write(d, item);
        }
    }

    internal static int CharCount(string v)
    {
        int count = 0;
        for (int i = 0; i < v.Length; i++)
        {
            // A surrogate pair counts once, by its high half, so a character outside the basic
            // plane adds one.
            if (!char.IsLowSurrogate(v[i]))
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Two bytes of count prefix plus the UTF-8 byte length, not the character count.
    /// </summary>
    internal static uint StringSize(string v) { return 2u + (uint)Utf8.GetByteCount(v); }

    private static bool Take(byte[] s, ref int p, int n, out int at)
    {
        at = p;
        // Comparing s.Length - p against n avoids the overflow that p + n could cause for a large
        // n.
        if (s == null || n < 0 || p < 0 || s.Length - p < n)
        {
            return false;
        }
        p += n;
        return true;
    }

    internal static bool ReadUint8(byte[] s, ref int p, out byte v)
    {
        v = Take(s, ref p, 1, out int at) ? s[at] : (byte)0;
        // Take leaves p unchanged on failure, so p differs from at exactly when a byte was taken.
        return p != at;
    }

    internal static bool ReadUint16(byte[] s, ref int p, out ushort v)
    {
        bool ok = Take(s, ref p, 2, out int at);
        v = ok ? (ushort)(s[at] << 8 | s[at + 1]) : (ushort)0;
        return ok;
    }

    internal static bool ReadUint32(byte[] s, ref int p, out uint v)
    {
        bool ok = Take(s, ref p, 4, out int at);
        v = ok ? (uint)(s[at] << 24 | s[at + 1] << 16 | s[at + 2] << 8 | s[at + 3]) : 0u;
        return ok;
    }

    internal static bool ReadUint64(byte[] s, ref int p, out ulong v)
    {
        int start = p;
        v = 0;
        if (!ReadUint32(s, ref p, out uint hi) || !ReadUint32(s, ref p, out uint lo))
        {
            // The first half may already have advanced p, so p is reset to keep the read
            // all-or-nothing.
            p = start;
            return false;
        }
        v = (ulong)hi << 32 | lo;
        return true;
    }

    internal static bool ReadInt8(byte[] s, ref int p, out sbyte v) { bool ok = ReadUint8(s, ref p, out byte u); v = (sbyte)u; return ok; }
    internal static bool ReadInt16(byte[] s, ref int p, out short v) { bool ok = ReadUint16(s, ref p, out ushort u); v = (short)u; return ok; }
    internal static bool ReadInt32(byte[] s, ref int p, out int v) { bool ok = ReadUint32(s, ref p, out uint u); v = (int)u; return ok; }
    internal static bool ReadInt64(byte[] s, ref int p, out long v) { bool ok = ReadUint64(s, ref p, out ulong u); v = (long)u; return ok; }
    internal static unsafe bool ReadFloat32(byte[] s, ref int p, out float v) { bool ok = ReadUint32(s, ref p, out uint u); v = *(float*)&u; return ok; }
    internal static bool ReadFloat64(byte[] s, ref int p, out double v) { bool ok = ReadInt64(s, ref p, out long u); v = BitConverter.Int64BitsToDouble(u); return ok; }
    internal static bool ReadBoolean(byte[] s, ref int p, out bool v) { bool ok = ReadUint8(s, ref p, out byte u); v = u != 0; return ok; }

    internal static bool ReadBytes(byte[] s, ref int p, int count, out byte[] v)
    {
        v = null;
        if (!Take(s, ref p, count, out int at))
        {
            return false;
        }
        v = new byte[count];
        Buffer.BlockCopy(s, at, v, 0, count);
        return true;
    }

    internal static bool ReadBlob(byte[] s, ref int p, out byte[] v)
    {
        int start = p;
        v = null;
        // A prefix larger than the bytes left makes ReadBytes fail, and position goes back to
        // before the prefix.
        if (ReadUint16(s, ref p, out ushort n) && ReadBytes(s, ref p, n, out v))
        {
            return true;
        }
        p = start;
        return false;
    }

    /// <summary>Reads the character count, then walks that many UTF-8 sequences.</summary>
    internal static bool ReadString(byte[] s, ref int p, out string v)
    {
        int start = p;
        v = null;
        if (!ReadUint16(s, ref p, out ushort chars))
        {
            return false;
        }
        int end = p;
        for (int i = 0; i < chars; i++)
        {
            if (end >= s.Length)
            {
                p = start;
                return false;
            }
            byte lead = s[end];
            // The sequence length comes from the lead byte alone: below 0x80 is one byte, 0xE0 to
            // 0xEF is three, 0xF0 and above is four, and anything else is two. The two-byte é
            // moves end by two.
            end += lead < 0x80 ? 1 : lead >= 0xF0 ? 4 : lead >= 0xE0 ? 3 : 2;
        }
        // The last sequence may claim bytes past the end even when its lead byte was inside the
        // array.
        if (end > s.Length)
        {
            p = start;
            return false;
        }
        try
        {
            v = Utf8.GetString(s, p, end - p);
        }
        catch (ArgumentException)
        {
            p = start;
            return false;
        }
        p = end;
        return true;
    }

    internal static bool ReadList<T>(byte[] s, ref int p, Reader<T> read, out List<T> v)
    {
        int start = p;
        v = null;
        if (!ReadUint16(s, ref p, out ushort n))
        {
            return false;
        }
        var items = new List<T>(n);
        for (int i = 0; i < n; i++)
        {
            if (!read(s, ref p, out T item))
            {
                // One bad item rewinds past the count too, so no partial list is returned.
                p = start;
                return false;
            }
            items.Add(item);
        }
        v = items;
        return true;
    }
}

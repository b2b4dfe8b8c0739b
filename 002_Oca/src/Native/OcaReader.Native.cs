/*
 * Reads OCP.1 primitive values out of an OcaUint8 array at a position held by the caller. Each
 * ReadX method passes its codec reader and the type's width to Take. Take copies up to that many
 * bytes from the position into a fresh array, runs the reader on the copy, and advances the
 * position by the number of bytes the reader used. The raw result is then cast to the matching Oca
 * type. SerializationReader's ReleaseNative frees its native block and clears the pointer.
 */
using System;
using Oca.Occ.DataTypes;

/// <summary>Native OCP.1 reader; it keeps no state, every read names its source and position.</summary>
internal struct IOcaReader
{
    internal IntPtr Model;
}

internal static unsafe partial class NativeMethods
{
    /// <summary>Decodes one value of at most <paramref name="size"/> bytes at position; position moves only on success.</summary>
    private static bool Take<T>(Ocp1Codec.Reader<T> read, int size, OcaUint8[] source, ref int position, out T value)
    {
        value = default(T);
        // A null source, or a position outside 0..Length, fails before anything is copied; a
        // position equal to Length is allowed and hands the reader an empty array.
        if (source == null || position < 0 || position > source.Length)
        {
            return false;
        }
        // Near the end of source the copy is shorter than size: with 10 bytes and position 8, a
        // 4-byte read gets only 2 bytes, so the reader sees a short buffer and never sees bytes
        // past the end.
        var bytes = new byte[Math.Min(size, source.Length - position)];
        for (int i = 0; i < bytes.Length; i++)
        {
            bytes[i] = source[position + i];
        }
        // used counts bytes consumed from the start of the copy, so adding it to position maps it
        // back onto source.
        int used = 0;
        if (!read(bytes, ref used, out value))
        {
            return false;
        }
        position += used;
        return true;
    }

    /// <summary>
    /// The cast runs even when the read fails, so v then holds the conversion of whatever the
    /// reader left in x; ok is what tells the caller whether v can be used.
    /// </summary>
    internal static bool ReadFloat64(IOcaReader* r, OcaUint8[] s, ref int p, out OcaFloat64 v) { bool ok = Take<double>(Ocp1Codec.ReadFloat64, 8, s, ref p, out var x); v = (OcaFloat64)x; return ok; }
    internal static bool ReadFloat32(IOcaReader* r, OcaUint8[] s, ref int p, out OcaFloat32 v) { bool ok = Take<float>(Ocp1Codec.ReadFloat32, 4, s, ref p, out var x); v = (OcaFloat32)x; return ok; }
    internal static bool ReadUint64(IOcaReader* r, OcaUint8[] s, ref int p, out OcaUint64 v) { bool ok = Take<ulong>(Ocp1Codec.ReadUint64, 8, s, ref p, out var x); v = (OcaUint64)x; return ok; }
    internal static bool ReadUint32(IOcaReader* r, OcaUint8[] s, ref int p, out OcaUint32 v) { bool ok = Take<uint>(Ocp1Codec.ReadUint32, 4, s, ref p, out var x); v = (OcaUint32)x; return ok; }
    internal static bool ReadUint16(IOcaReader* r, OcaUint8[] s, ref int p, out OcaUint16 v) { bool ok = Take<ushort>(Ocp1Codec.ReadUint16, 2, s, ref p, out var x); v = (OcaUint16)x; return ok; }
    internal static bool ReadUint8(IOcaReader* r, OcaUint8[] s, ref int p, out OcaUint8 v) { bool ok = Take<byte>(Ocp1Codec.ReadUint8, 1, s, ref p, out var x); v = (OcaUint8)x; return ok; }
    internal static bool ReadInt64(IOcaReader* r, OcaUint8[] s, ref int p, out OcaInt64 v) { bool ok = Take<long>(Ocp1Codec.ReadInt64, 8, s, ref p, out var x); v = (OcaInt64)x; return ok; }
    internal static bool ReadInt32(IOcaReader* r, OcaUint8[] s, ref int p, out OcaInt32 v) { bool ok = Take<int>(Ocp1Codec.ReadInt32, 4, s, ref p, out var x); v = (OcaInt32)x; return ok; }
    internal static bool ReadInt16(IOcaReader* r, OcaUint8[] s, ref int p, out OcaInt16 v) { bool ok = Take<short>(Ocp1Codec.ReadInt16, 2, s, ref p, out var x); v = (OcaInt16)x; return ok; }
    internal static bool ReadInt8(IOcaReader* r, OcaUint8[] s, ref int p, out OcaInt8 v) { bool ok = Take<sbyte>(Ocp1Codec.ReadInt8, 1, s, ref p, out var x); v = (OcaInt8)x; return ok; }
    internal static bool ReadBoolean(IOcaReader* r, OcaUint8[] s, ref int p, out OcaBoolean v) { bool ok = Take<bool>(Ocp1Codec.ReadBoolean, 1, s, ref p, out var x); v = (OcaBoolean)x; return ok; }
}

namespace Oca.Occ.DataTypes.Helpers
{
    public partial class SerializationReader
    {
        private unsafe void ReleaseNative()
        {
            NativeHeap.Delete(m_native);
            // Clearing the field after the delete leaves the reader with no pointer to the freed
            // block.
            m_native = null;
        }
    }
}

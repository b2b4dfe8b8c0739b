/*
 * Backs the OCP.1 writer with a growable byte list kept on NativeHeap. SerializationWriter
 * allocates the list, IOcaWriter.Of finds it again from the native pointer, and GetBuffer copies
 * out what has been appended. NativeMethods offers typed writes that instead encode one value with
 * Ocp1Codec and copy its big-endian bytes into a caller's OcaUint8 array at a moving position.
 */
using System;
using System.Collections.Generic;
using Oca.Occ.DataTypes;

/// <summary>Native OCP.1 writer; its model is the growable buffer the writes append to.</summary>
internal struct IOcaWriter
{
    internal IntPtr Model;

    internal static unsafe List<byte> Of(IOcaWriter* writer)
    {
        return NativeHeap.Get<List<byte>>(writer);
    }
}

internal static unsafe partial class NativeMethods
{
    /// <summary>Encodes through <paramref name="write"/> and copies the bytes into destination at position.</summary>
    private static void Put<T>(Action<List<byte>, T> write, T value, OcaUint8[] destination, ref int position)
    {
        // Encodes into a scratch list first so the list-based codec writers can also fill an
        // array; eight bytes covers the widest scalar.
        var bytes = new List<byte>(8);
        write(bytes, value);
        foreach (byte b in bytes)
        {
            // Advances position by the encoded size, for example two for a uint16. The destination
            // must have room from position onward, or the index throws.
            destination[position++] = (OcaUint8)b;
        }
    }

    internal static void WriteFloat64(IOcaWriter* w, OcaFloat64 v, OcaUint8[] d, ref int p) { Put(Ocp1Codec.WriteFloat64, (double)v, d, ref p); }
    internal static void WriteFloat32(IOcaWriter* w, OcaFloat32 v, OcaUint8[] d, ref int p) { Put(Ocp1Codec.WriteFloat32, (float)v, d, ref p); }
    internal static void WriteUint64(IOcaWriter* w, OcaUint64 v, OcaUint8[] d, ref int p) { Put(Ocp1Codec.WriteUint64, (ulong)v, d, ref p); }
    internal static void WriteUint32(IOcaWriter* w, OcaUint32 v, OcaUint8[] d, ref int p) { Put(Ocp1Codec.WriteUint32, (uint)v, d, ref p); }
    internal static void WriteUint16(IOcaWriter* w, OcaUint16 v, OcaUint8[] d, ref int p) { Put(Ocp1Codec.WriteUint16, (ushort)v, d, ref p); }
    internal static void WriteUint8(IOcaWriter* w, OcaUint8 v, OcaUint8[] d, ref int p) { Put(Ocp1Codec.WriteUint8, (byte)v, d, ref p); }
    internal static void WriteInt64(IOcaWriter* w, OcaInt64 v, OcaUint8[] d, ref int p) { Put(Ocp1Codec.WriteInt64, (long)v, d, ref p); }
    internal static void WriteInt32(IOcaWriter* w, OcaInt32 v, OcaUint8[] d, ref int p) { Put(Ocp1Codec.WriteInt32, (int)v, d, ref p); }
    internal static void WriteInt16(IOcaWriter* w, OcaInt16 v, OcaUint8[] d, ref int p) { Put(Ocp1Codec.WriteInt16, (short)v, d, ref p); }
    internal static void WriteInt8(IOcaWriter* w, OcaInt8 v, OcaUint8[] d, ref int p) { Put(Ocp1Codec.WriteInt8, (sbyte)v, d, ref p); }
    internal static void WriteBoolean(IOcaWriter* w, OcaBoolean v, OcaUint8[] d, ref int p) { Put(Ocp1Codec.WriteBoolean, (bool)v, d, ref p); }
}

namespace Oca.Occ.DataTypes.Helpers
{
    public partial class SerializationWriter
    {
        /// <summary>The managed writer appends to its own buffer, so the native destination cursor is not used.</summary>
        internal static unsafe byte** Destination
        {
            get { return null; }
        }

        public unsafe SerializationWriter()
        {
            // The list lives on NativeHeap and must be released through ReleaseNative.
            m_native = (IOcaWriter*)NativeHeap.New(new List<byte>());
        }

        ~SerializationWriter()
        {
            Dispose(false);
        }

        /// <summary>The bytes written so far.</summary>
        public unsafe byte[] GetBuffer()
        {
            byte[] bytes = IOcaWriter.Of(m_native).ToArray();
            // Keeps this object reachable until ToArray has finished, so the finalizer cannot
            // release the list while it is being read.
            GC.KeepAlive(this);
            return bytes;
        }

        private unsafe void ReleaseNative()
        {
            NativeHeap.Delete(m_native);
            // Cleared so the wrapper no longer points at the deleted heap entry.
            m_native = null;
        }
    }
}

/*
 * Represents a blob as a native block whose first slot holds a pinned GCHandle to the byte array
 * itself. Construct and New attach an array to a block, the managed class converts OcaUint8[]
 * input or decodes a "byteStream" entry through Ocp1Codec.ReadBlob, and its static helpers expose
 * length, raw pointer, encoding, comparison and teardown.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Oca.Occ.DataTypes.Helpers;

/// <summary>Native OcaBlob; its model is the (pinned) byte array.</summary>
internal struct OcaBlob
{
    internal IntPtr Model;

    internal static unsafe byte[] Of(OcaBlob* value)
    {
        return NativeHeap.Get<byte[]>(value);
    }

    internal static unsafe OcaBlob* Construct(void* block, byte[] data)
    {
        // A null block yields null and pins nothing.
        return block == null ? null : (OcaBlob*)NativeHeap.AttachPinned(block, data);
    }

    internal static unsafe OcaBlob* New(byte[] data)
    {
        return Construct(NativeHeap.New((ulong)sizeof(OcaBlob)), data);
    }
}

namespace Oca.Occ.DataTypes
{
    public sealed partial class OcaBlob
    {
        public unsafe OcaBlob(OcaUint8[] data)
        {
            // ConvertAll builds a fresh byte array, so the caller's array is never pinned or
            // aliased.
            m_native = global::OcaBlob.New(Array.ConvertAll(data, b => (byte)b));
            GC.KeepAlive(this);
        }

        private unsafe OcaBlob(global::OcaBlob* value)
        {
            m_native = value;
        }

        private unsafe OcaBlob(SerializationInfo info, StreamingContext context)
        {
            int position = 0;
            if (!Ocp1Codec.ReadBlob((byte[])info.GetValue("byteStream", typeof(byte[])), ref position, out byte[] data))
            {
                // Reading starts at offset 0; a short or malformed stream surfaces as
                // SerializationException rather than as a half-built blob.
                throw new SerializationException("Bad OcaBlob byteStream");
            }
            m_native = global::OcaBlob.New(data);
        }

        /// <summary>
        /// The copy pins the same array as the source through a second handle, so both blocks share
        /// one set of bytes.
        /// </summary>
        private static unsafe global::OcaBlob* OcaBlob_Copy(global::OcaBlob* block, global::OcaBlob* source) { return global::OcaBlob.Construct(block, global::OcaBlob.Of(source)); }
        private static unsafe ushort OcaBlob_getdata_size(global::OcaBlob* value) { return (ushort)global::OcaBlob.Of(value).Length; }
        private static unsafe byte* OcaBlob_getdata(global::OcaBlob* value) { return (byte*)NativeHeap.Address(value); }
        private static unsafe void OcaBlob_Encode(global::OcaBlob* value, byte** destination, IOcaWriter* writer) { Ocp1Codec.WriteBlob(IOcaWriter.Of(writer), global::OcaBlob.Of(value)); }
        private static unsafe bool OcaBlob_op_bool_equal(global::OcaBlob* lhs, global::OcaBlob* rhs) { return global::OcaBlob.Of(lhs).SequenceEqual(global::OcaBlob.Of(rhs)); }
        /// <summary>
        /// Frees only the pinned handle; the block itself is released by delete.
        /// </summary>
        private static unsafe void OcaBlob_Destruct(global::OcaBlob* value) { NativeHeap.Detach(value); }
    }
}

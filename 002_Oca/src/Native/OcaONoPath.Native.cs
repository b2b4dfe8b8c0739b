/*
 * Converts between a native object-number path, whose model is a plain uint[], and the managed
 * OcaONoPath list of OcaONo values. It also gives OcaONoPath a binary serialization under
 * "byteStream" in the OCP.1 list form. Native paths become a fully built list, so the caller can
 * free the native path afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

internal static unsafe partial class NativeMethods
{
    /// <summary>The model of a NativeONoPath is its uint[] of object numbers.</summary>
    internal static void DestroyONoPath(NativeONoPath* native) { NativeHeap.Detach(native); }
}

namespace Oca.Occ.DataTypes.Framework
{
    internal static unsafe class ONoPathConverter
    {
        internal static IEnumerable<OcaONo> ConvertNativeToManaged(NativeONoPath* native)
        {
            // A null model reads as an empty path. ToList materializes the numbers, so the result
            // stays valid after the native path is freed.
            return (NativeHeap.Get<uint[]>(native) ?? new uint[0]).Select(o => (OcaONo)o).ToList();
        }
    }

    public sealed partial class OcaONoPath
    {
        private OcaONoPath(SerializationInfo info, StreamingContext context)
        {
            int position = 0;
            // If ReadList reports failure, a SerializationException is thrown instead of filling
            // the path with whatever was read.
            if (!Ocp1Codec.ReadList((byte[])info.GetValue("byteStream", typeof(byte[])), ref position, Ocp1Codec.ReadUint32, out List<uint> onos))
            {
                throw new SerializationException("Bad OcaONoPath byteStream");
            }
            AddRange(onos.Select(o => (OcaONo)o));
        }

        /// <summary>OCP.1: uint16 count, then each ONo as uint32.</summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            var bytes = new List<byte>();
            // Example: the path [5, 7] encodes as a 2-byte count plus 4 bytes per ONo, 10 bytes in
            // all.
            Ocp1Codec.WriteList(bytes, this, (d, o) => Ocp1Codec.WriteUint32(d, o));
            info.AddValue("byteStream", bytes.ToArray());
        }
    }
}

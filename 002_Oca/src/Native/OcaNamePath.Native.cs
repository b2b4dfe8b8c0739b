/*
 * Converts OcaNamePath, a list of OcaString names, between its native form and managed objects.
 * The native model is a plain string array read with NativeHeap.Get. Serialization needs no native
 * block: it writes and reads the OCP.1 list directly through Ocp1Codec under the "byteStream" key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

internal static unsafe partial class NativeMethods
{
    /// <summary>The model of a NativeNamePath is its string[] of names.</summary>
    internal static void DestroyNamePath(NativeNamePath* native) { NativeHeap.Detach(native); }
}

namespace Oca.Occ.DataTypes.Framework
{
    internal static unsafe class NamePathConverter
    {
        internal static IEnumerable<OcaString> ConvertNativeToManaged(NativeNamePath* native)
        {
            // A block with no array attached yields an empty list, and ToList builds all the
            // OcaString objects at once.
            return (NativeHeap.Get<string[]>(native) ?? new string[0]).Select(s => new OcaString(s)).ToList();
        }
    }

    public sealed partial class OcaNamePath
    {
        private OcaNamePath(SerializationInfo info, StreamingContext context)
        {
            int position = 0;
            // Reading starts at offset 0. A false result from ReadList means the bytes do not
            // decode as a list of strings and is turned into a SerializationException.
            if (!Ocp1Codec.ReadList((byte[])info.GetValue("byteStream", typeof(byte[])), ref position, Ocp1Codec.ReadString, out List<string> names))
            {
                throw new SerializationException("Bad OcaNamePath byteStream");
            }
            AddRange(names.Select(s => new OcaString(s)));
        }

        /// <summary>OCP.1: uint16 count, then each name as an OcaString.</summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            var bytes = new List<byte>();
            // Each name is written from its string Value, using the same list layout that the
            // constructor reads back.
            Ocp1Codec.WriteList(bytes, this, (d, s) => Ocp1Codec.WriteString(d, s.Value));
            info.AddValue("byteStream", bytes.ToArray());
        }
    }
}

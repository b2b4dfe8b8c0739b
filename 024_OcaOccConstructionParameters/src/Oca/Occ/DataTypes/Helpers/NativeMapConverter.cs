/*
 * Reads the stored pairs of channel and port-ID model from NativeHeap, treating null as empty, and
 * builds each OcaPortID through NativeRecords.New.
 */
using System.Collections.Generic;

namespace Oca.Occ.DataTypes.Helpers
{
    using Oca.Occ.DataTypes.BlockMatrix;

    /// <summary>Converts a native channel-to-port map into a dictionary.</summary>
    internal static class NativeMapConverter
    {
        internal static unsafe IDictionary<OcaUint16, OcaPortID> ConvertNativeToManaged(global::OcaPortIDMap* native)
        {
            var result = new Dictionary<OcaUint16, OcaPortID>();
            foreach (var pair in NativeHeap.Get<KeyValuePair<ushort, global::OcaPortIDModel>[]>(native) ?? new KeyValuePair<ushort, global::OcaPortIDModel>[0])
            {
                // Assigned by indexer, so a repeated channel keeps the last port ID rather than
                // throwing.
                result[(OcaUint16)pair.Key] = (OcaPortID)(void*)NativeRecords.New<global::OcaPortID>(pair.Value);
            }
            return result;
        }
    }
}

/*
 * Turns a native media-clock-rate map into a dictionary keyed by ONo. It reads the stored pairs
 * from NativeHeap, treats null as empty, and turns each model array into a read-only list of
 * records.
 */
using System.Collections.Generic;
using System.Linq;

namespace Oca.Occ.DataTypes.Helpers
{
    using Oca.Occ.DataTypes.Clocking;
    using Oca.Occ.DataTypes.Framework;

    internal static class MediaClockRateDictionaryConverter
    {
        internal static unsafe IDictionary<OcaONo, IEnumerable<OcaMediaClockRate>> ConvertNativeToManaged(global::OcaMediaClockRateMap* native)
        {
            var result = new Dictionary<OcaONo, IEnumerable<OcaMediaClockRate>>();
            foreach (var pair in NativeHeap.Get<KeyValuePair<uint, global::OcaMediaClockRateModel[]>[]>(native) ?? new KeyValuePair<uint, global::OcaMediaClockRateModel[]>[0])
            {
                // The indexer is used, not Add, so a repeated key keeps its last list instead of
                // throwing.
                result[(OcaONo)pair.Key] = pair.Value.Select(r => (OcaMediaClockRate)(void*)NativeRecords.New<global::OcaMediaClockRate>(r)).ToList().AsReadOnly();
            }
            return result;
        }
    }
}

/*
 * Reads the model array stored for the native list from NativeHeap, treating null as empty, and
 * makes one OcaMediaClockRate per model through NativeRecords.New, in order.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace Oca.Occ.DataTypes.Helpers
{
    using Oca.Occ.DataTypes.Clocking;

    internal static class MediaClockRateListConverter
    {
        internal static unsafe ReadOnlyCollection<OcaMediaClockRate> ConvertNativeToManaged(global::OcaMediaClockRateList* native)
        {
            var rates = NativeHeap.Get<global::OcaMediaClockRateModel[]>(native) ?? new global::OcaMediaClockRateModel[0];
            return new ReadOnlyCollection<OcaMediaClockRate>(rates.Select(r => (OcaMediaClockRate)(void*)NativeRecords.New<global::OcaMediaClockRate>(r)).ToList());
        }
    }
}

/*
 * Turns a native network system interface ID list into a read-only collection. It reads the stored
 * model array from NativeHeap, treats null as empty, and makes one ID record per model through
 * NativeRecords.New.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace Oca.Occ.DataTypes.Helpers
{
    using Oca.Occ.DataTypes.Network;

    internal static class NetworkSystemInterfaceIDListConverter
    {
        internal static unsafe ReadOnlyCollection<OcaNetworkSystemInterfaceID> ConvertNativeToManaged(global::OcaNetworkSystemInterfaceIDList* native)
        {
            var ids = NativeHeap.Get<global::OcaNetworkSystemInterfaceIDModel[]>(native) ?? new global::OcaNetworkSystemInterfaceIDModel[0];
            return new ReadOnlyCollection<OcaNetworkSystemInterfaceID>(ids.Select(m => (OcaNetworkSystemInterfaceID)(void*)NativeRecords.New<global::OcaNetworkSystemInterfaceID>(m)).ToList());
        }
    }
}

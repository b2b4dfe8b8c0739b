using System.Text;

/// <summary>
/// Native half of Oca.Occ.DataTypes.Network.OcaNetworkIxlatoNodeID: an OcaNetworkNodeID whose value is the
/// UTF-8 form of the node ID string, so it shares the base block and model.
/// </summary>
internal struct OcaNetworkIxlatoNodeID
{
    internal System.IntPtr Model;
}

internal static unsafe partial class NativeMethods
{
    internal static OcaNetworkIxlatoNodeID* OcaNetworkIxlatoNodeID_OcaNetworkIxlatoNodeID_3(OcaNetworkIxlatoNodeID* block, OcaNetworkIxlatoNodeID* source) { return NativeRecords.Copy(block, source); }
    internal static OcaNetworkIxlatoNodeID* OcaNetworkIxlatoNodeID_OcaNetworkIxlatoNodeID_3(OcaNetworkIxlatoNodeID* block, OcaString* nodeID) { return NativeRecords.Make<OcaNetworkIxlatoNodeID>(block, new OcaNetworkNodeIDModel { Value = Encoding.UTF8.GetBytes(NativeRecords.Str(nodeID)) }); }

    /// <summary>The base block read as the derived type (same layout).</summary>
    internal static OcaNetworkIxlatoNodeID* OcaNetworkIxlatoNodeID_OcaNetworkIxlatoNodeID_2(OcaNetworkNodeID* native) { return (OcaNetworkIxlatoNodeID*)native; }
    internal static OcaString* OcaNetworkIxlatoNodeID_NodeID(OcaNetworkIxlatoNodeID* native) { return NativeRecords.NewStr(Encoding.UTF8.GetString(NativeRecords.Of<OcaNetworkNodeIDModel>(native).Value)); }
}

namespace Oca.Occ.DataTypes.Network
{
    public sealed partial class OcaNetworkIxlatoNodeID
    {
        public unsafe OcaString NodeID
        {
            get
            {
                var result = (OcaString)NativeMethods.OcaNetworkIxlatoNodeID_NodeID(op_Implicit());
                System.GC.KeepAlive(this);
                return result;
            }
        }
    }
}

using System.Text;

/// <summary>
/// Native half of Oca.Occ.DataTypes.Network.Media.OcaNetworkIxlatoMediaPortID: an OcaNetworkMediaPortID whose value is the
/// UTF-8 form of the port ID string, so it shares the base block and model.
/// </summary>
internal struct OcaNetworkIxlatoMediaPortID
{
    internal System.IntPtr Model;
}

internal static unsafe partial class NativeMethods
{
    internal static OcaNetworkIxlatoMediaPortID* OcaNetworkIxlatoMediaPortID_OcaNetworkIxlatoMediaPortID_3(OcaNetworkIxlatoMediaPortID* block, OcaNetworkIxlatoMediaPortID* source) { return NativeRecords.Copy(block, source); }
    internal static OcaNetworkIxlatoMediaPortID* OcaNetworkIxlatoMediaPortID_OcaNetworkIxlatoMediaPortID_3(OcaNetworkIxlatoMediaPortID* block, OcaString* portID) { return NativeRecords.Make<OcaNetworkIxlatoMediaPortID>(block, new OcaNetworkMediaPortIDModel { Value = Encoding.UTF8.GetBytes(NativeRecords.Str(portID)) }); }

    /// <summary>The base block read as the derived type (same layout).</summary>
    internal static OcaNetworkIxlatoMediaPortID* OcaNetworkIxlatoMediaPortID_OcaNetworkIxlatoMediaPortID_2(OcaNetworkMediaPortID* native) { return (OcaNetworkIxlatoMediaPortID*)native; }
    internal static OcaString* OcaNetworkIxlatoMediaPortID_PortID(OcaNetworkIxlatoMediaPortID* native) { return NativeRecords.NewStr(Encoding.UTF8.GetString(NativeRecords.Of<OcaNetworkMediaPortIDModel>(native).Value)); }
}

namespace Oca.Occ.DataTypes.Network.Media
{
    public sealed partial class OcaNetworkIxlatoMediaPortID
    {
        public unsafe OcaString PortID
        {
            get
            {
                var result = (OcaString)NativeMethods.OcaNetworkIxlatoMediaPortID_PortID(op_Implicit());
                System.GC.KeepAlive(this);
                return result;
            }
        }
    }
}

/// <summary>
/// Holds construction parameters for a network signal channel: the worker parameters, a pointer to
/// an advertised channel identifier, a network object number and a source-or-sink enum. Visit,
/// registered through Kind, walks the base and then these fields in that order. That puts the
/// identifier before the network number, the reverse of the media port type. NativeMethods supplies
/// construct, copy and accessors, and the public partial class wraps the identifier getter.
/// </summary>
internal unsafe struct OcaNetworkSignalChannelConstructionParameters
{
    internal OcaWorkerConstructionParameters Base;
    internal OcaNetworkSignalChannelID* IDAdvertised;
    internal uint Network;
    internal OcaNetworkMediaSourceOrSink SourceOrSink;
    internal static readonly CpKind Kind = CpKind.Add<OcaNetworkSignalChannelConstructionParameters>(Visit);

    internal static void Visit(OcaNetworkSignalChannelConstructionParameters* p, CpFields f)
    {
        OcaWorkerConstructionParameters.Visit(&p->Base, f);
        // The identifier is visited through Rec with its model type because the field is a
        // pointer, not an inline value.
        f.Rec<OcaNetworkSignalChannelID, OcaNetworkSignalChannelIDModel>(ref p->IDAdvertised);
        f.U32(ref p->Network);
        f.Enum(ref p->SourceOrSink);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaNetworkSignalChannelConstructionParameters* ConstructNetworkSignalChannelConstructionParameters(OcaNetworkSignalChannelConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaNetworkSignalChannelConstructionParameters.Kind); }
    internal static OcaNetworkSignalChannelConstructionParameters* ConstructNetworkSignalChannelConstructionParameters(OcaNetworkSignalChannelConstructionParameters* p, OcaNetworkSignalChannelConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static OcaNetworkSignalChannelID* GetNetworkSignalChannelIDAdvertised(OcaNetworkSignalChannelConstructionParameters* p) { return CpField.Get(p->IDAdvertised); }
    internal static void SetNetworkSignalChannelIDAdvertised(OcaNetworkSignalChannelConstructionParameters* p, OcaNetworkSignalChannelID* value) { CpField.Set(ref p->IDAdvertised, value); }
    internal static uint GetNetworkSignalChannelNetwork(OcaNetworkSignalChannelConstructionParameters* p) { return p->Network; }
    internal static void SetNetworkSignalChannelNetwork(OcaNetworkSignalChannelConstructionParameters* p, uint value) { p->Network = value; }
    internal static OcaNetworkMediaSourceOrSink GetNetworkSignalChannelSourceOrSink(OcaNetworkSignalChannelConstructionParameters* p) { return p->SourceOrSink; }
    internal static void SetNetworkSignalChannelSourceOrSink(OcaNetworkSignalChannelConstructionParameters* p, OcaNetworkMediaSourceOrSink value) { p->SourceOrSink = value; }
}

namespace Oca.Occ.ConstructionParameters.Workers.Networking
{
    public partial class OcaNetworkSignalChannelConstructionParameters
    {
        private unsafe Oca.Occ.DataTypes.Network.Media.OcaNetworkSignalChannelID GetIDAdvertised()
        {
            // The global:: qualifier picks the native struct rather than the managed class of the
            // same name; the returned pointer reaches the managed identifier type through void*.
            var result = (Oca.Occ.DataTypes.Network.Media.OcaNetworkSignalChannelID)(void*)NativeMethods.GetNetworkSignalChannelIDAdvertised((global::OcaNetworkSignalChannelConstructionParameters*)Native);
            // Without this call the wrapper could be collected once Native has been read, before
            // the native getter finishes.
            System.GC.KeepAlive(this);
            return result;
        }
    }
}

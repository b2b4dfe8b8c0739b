/// <summary>
/// Holds construction parameters for a network media port: the worker parameters, a network object
/// number, a pointer to an advertised port identifier, a source-or-sink enum and a pointer to a
/// port ID map. Visit, registered through Kind, walks these fields in that order, and NativeMethods
/// gives construct, copy and accessors. The public partial class reads the advertised identifier
/// through the native getter and converts the returned pointer to the managed identifier type.
/// </summary>
internal unsafe struct OcaNetworkMediaPortConstructionParameters
{
    internal OcaWorkerConstructionParameters Base;
    internal uint Network;
    internal OcaNetworkMediaPortID* IDAdvertised;
    internal OcaNetworkMediaSourceOrSink SourceOrSink;
    internal OcaPortIDMap* Map;
    internal static readonly CpKind Kind = CpKind.Add<OcaNetworkMediaPortConstructionParameters>(Visit);

    internal static void Visit(OcaNetworkMediaPortConstructionParameters* p, CpFields f)
    {
        OcaWorkerConstructionParameters.Visit(&p->Base, f);
        f.U32(ref p->Network);
        f.Rec<OcaNetworkMediaPortID, OcaNetworkMediaPortIDModel>(ref p->IDAdvertised);
        f.Enum(ref p->SourceOrSink);
        // Map entries are handled as pairs of a ushort key and a port ID model through
        // OcaPortIDMap.Io.
        f.List<OcaPortIDMap, System.Collections.Generic.KeyValuePair<ushort, OcaPortIDModel>>(ref p->Map, OcaPortIDMap.Io);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaNetworkMediaPortConstructionParameters* ConstructNetworkMediaPortConstructionParameters(OcaNetworkMediaPortConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaNetworkMediaPortConstructionParameters.Kind); }
    internal static OcaNetworkMediaPortConstructionParameters* ConstructNetworkMediaPortConstructionParameters(OcaNetworkMediaPortConstructionParameters* p, OcaNetworkMediaPortConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static uint GetNetworkMediaPortNetwork(OcaNetworkMediaPortConstructionParameters* p) { return p->Network; }
    internal static void SetNetworkMediaPortNetwork(OcaNetworkMediaPortConstructionParameters* p, uint value) { p->Network = value; }
    internal static OcaNetworkMediaPortID* GetNetworkMediaPortIDAdvertised(OcaNetworkMediaPortConstructionParameters* p) { return CpField.Get(p->IDAdvertised); }
    internal static void SetNetworkMediaPortIDAdvertised(OcaNetworkMediaPortConstructionParameters* p, OcaNetworkMediaPortID* value) { CpField.Set(ref p->IDAdvertised, value); }
    internal static OcaNetworkMediaSourceOrSink GetNetworkMediaPortSourceOrSink(OcaNetworkMediaPortConstructionParameters* p) { return p->SourceOrSink; }
    internal static void SetNetworkMediaPortSourceOrSink(OcaNetworkMediaPortConstructionParameters* p, OcaNetworkMediaSourceOrSink value) { p->SourceOrSink = value; }
    internal static OcaPortIDMap* GetNetworkMediaPortMap(OcaNetworkMediaPortConstructionParameters* p) { return p->Map; }
}

namespace Oca.Occ.ConstructionParameters.Workers.Networking
{
    public partial class OcaNetworkMediaPortConstructionParameters
    {
        private unsafe Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaPortID GetIDAdvertised()
        {
            // Native is cast with global:: because, inside this namespace, the managed class
            // shares its name with the native struct.
            var result = (Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaPortID)(void*)NativeMethods.GetNetworkMediaPortIDAdvertised((global::OcaNetworkMediaPortConstructionParameters*)Native);
            // Keeps this object reachable until the native read through Native has returned, so
            // the garbage collector cannot collect it mid-call.
            System.GC.KeepAlive(this);
            return result;
        }
    }
}

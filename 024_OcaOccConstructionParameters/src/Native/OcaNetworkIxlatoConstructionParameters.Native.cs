/// <summary>
/// Holds construction parameters for an Ixlato network, which adds no fields to the network
/// parameters. Kind registers Visit, which only walks the base, and NativeMethods builds a block
/// with that Kind or copies one from a source.
/// </summary>
internal unsafe struct OcaNetworkIxlatoConstructionParameters
{
    internal OcaNetworkConstructionParameters Base;
    internal static readonly CpKind Kind = CpKind.Add<OcaNetworkIxlatoConstructionParameters>(Visit);

    internal static void Visit(OcaNetworkIxlatoConstructionParameters* p, CpFields f)
    {
        OcaNetworkConstructionParameters.Visit(&p->Base, f);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaNetworkIxlatoConstructionParameters* ConstructNetworkIxlatoConstructionParameters(OcaNetworkIxlatoConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaNetworkIxlatoConstructionParameters.Kind); }
    internal static OcaNetworkIxlatoConstructionParameters* ConstructNetworkIxlatoConstructionParameters(OcaNetworkIxlatoConstructionParameters* p, OcaNetworkIxlatoConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
}

/// <summary>
/// Ixlato stream network parameters add no fields, but registering this kind gives the stream
/// network layout a concrete kind whose visit walks the whole base. The NativeModule functions
/// initialise a caller's block or deep-copy another into it.
/// </summary>
internal unsafe struct OcaStreamNetworkIxlatoConstructionParameters
{
    internal OcaStreamNetworkConstructionParameters Base;
    internal static readonly CpKind Kind = CpKind.Add<OcaStreamNetworkIxlatoConstructionParameters>(Visit);

    internal static void Visit(OcaStreamNetworkIxlatoConstructionParameters* p, CpFields f)
    {
        OcaStreamNetworkConstructionParameters.Visit(&p->Base, f);
    }
}

internal static unsafe partial class NativeModule
{
    internal static OcaStreamNetworkIxlatoConstructionParameters* ConstructStreamNetworkIxlatoParameters(OcaStreamNetworkIxlatoConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaStreamNetworkIxlatoConstructionParameters.Kind); }
    internal static OcaStreamNetworkIxlatoConstructionParameters* ConstructStreamNetworkIxlatoParameters(OcaStreamNetworkIxlatoConstructionParameters* p, OcaStreamNetworkIxlatoConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
}

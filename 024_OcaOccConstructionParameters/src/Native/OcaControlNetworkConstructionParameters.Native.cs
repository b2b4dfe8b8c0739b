/// <summary>
/// Control network parameters add nothing; Visit forwards to the application network parameters, so
/// State is still visited.
/// </summary>
internal unsafe struct OcaControlNetworkConstructionParameters
{
    internal OcaApplicationNetworkConstructionParameters Base;

    internal static void Visit(OcaControlNetworkConstructionParameters* p, CpFields f)
    {
        OcaApplicationNetworkConstructionParameters.Visit(&p->Base, f);
    }
}

/// <summary>
/// Agent parameters only embed the root parameters, and Visit has an empty body.
/// </summary>
internal unsafe struct OcaAgentConstructionParameters
{
    internal OcaRootConstructionParameters Base;

    internal static void Visit(OcaAgentConstructionParameters* p, CpFields f)
    {
    }
}

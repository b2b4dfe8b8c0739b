/// <summary>
/// Boolean sensor parameters are basic sensor parameters with their own registered kind, and the
/// Module1 functions construct or copy them in caller storage.
/// </summary>
internal unsafe struct OcaBooleanSensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    internal static readonly CpKind Kind = CpKind.Add<OcaBooleanSensorConstructionParameters>(Visit);

    internal static void Visit(OcaBooleanSensorConstructionParameters* p, CpFields f)
    {
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
    }
}

internal unsafe partial class Module1
{
    internal static OcaBooleanSensorConstructionParameters* eez(OcaBooleanSensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaBooleanSensorConstructionParameters.Kind); }
    /// <summary>
    /// Copies source into p; both pointers have the same type, so both must point at boolean sensor
    /// parameters.
    /// </summary>
    internal static OcaBooleanSensorConstructionParameters* eez(OcaBooleanSensorConstructionParameters* p, OcaBooleanSensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
}

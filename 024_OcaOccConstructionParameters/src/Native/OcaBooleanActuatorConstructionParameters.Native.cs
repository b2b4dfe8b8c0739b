/// <summary>
/// Boolean actuator parameters are basic actuator parameters with their own registered kind;
/// Module1 constructs them in caller storage or copies them from another instance.
/// </summary>
internal unsafe struct OcaBooleanActuatorConstructionParameters
{
    internal OcaBasicActuatorConstructionParameters Base;
    internal static readonly CpKind Kind = CpKind.Add<OcaBooleanActuatorConstructionParameters>(Visit);

    internal static void Visit(OcaBooleanActuatorConstructionParameters* p, CpFields f)
    {
        OcaBasicActuatorConstructionParameters.Visit(&p->Base, f);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Init receives this type's Kind rather than a base type's.
    /// </summary>
    internal static OcaBooleanActuatorConstructionParameters* drf(OcaBooleanActuatorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaBooleanActuatorConstructionParameters.Kind); }
    internal static OcaBooleanActuatorConstructionParameters* drf(OcaBooleanActuatorConstructionParameters* p, OcaBooleanActuatorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
}

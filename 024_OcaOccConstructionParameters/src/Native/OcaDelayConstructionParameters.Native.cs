/// <summary>
/// Delay parameters bound the delay time with a minimum and a maximum float on top of actuator
/// parameters; Module1 builds, copies and accesses them through native pointers, and the extended
/// delay parameters embed this struct.
/// </summary>
internal unsafe struct OcaDelayConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;
    internal float MinDelayTime;
    internal float MaxDelayTime;
    internal static readonly CpKind Kind = CpKind.Add<OcaDelayConstructionParameters>(Visit);

    internal static void Visit(OcaDelayConstructionParameters* p, CpFields f)
    {
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
        // The two bounds follow the actuator fields, minimum before maximum; the extended delay
        // Visit reaches them through this method.
        f.F32(ref p->MinDelayTime);
        f.F32(ref p->MaxDelayTime);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Construction in place: p must already point at enough storage for this struct.
    /// </summary>
    internal static OcaDelayConstructionParameters* drh(OcaDelayConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaDelayConstructionParameters.Kind); }
    internal static OcaDelayConstructionParameters* drh(OcaDelayConstructionParameters* p, OcaDelayConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static float drj(OcaDelayConstructionParameters* p) { return p->MinDelayTime; }
    internal static void drk(OcaDelayConstructionParameters* p, float value) { p->MinDelayTime = value; }
    internal static float drl(OcaDelayConstructionParameters* p) { return p->MaxDelayTime; }
    internal static void drm(OcaDelayConstructionParameters* p, float value) { p->MaxDelayTime = value; }
}

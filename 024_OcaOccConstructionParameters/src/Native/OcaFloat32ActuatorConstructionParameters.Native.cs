/// <summary>
/// Holds construction parameters for an actuator with single-precision settings. The layout is the
/// basic-actuator base followed by MinSetting and MaxSetting. Kind registers Visit, which walks the
/// base and then both bounds. The NativeMethods entries initialise, copy and access the struct
/// through raw pointers.
/// </summary>
internal unsafe struct OcaFloat32ActuatorConstructionParameters
{
    internal OcaBasicActuatorConstructionParameters Base;
    internal float MinSetting;
    internal float MaxSetting;
    internal static readonly CpKind Kind = CpKind.Add<OcaFloat32ActuatorConstructionParameters>(Visit);

    internal static void Visit(OcaFloat32ActuatorConstructionParameters* p, CpFields f)
    {
        // Base fields are visited first, matching the base member's place at the start of the
        // struct.
        OcaBasicActuatorConstructionParameters.Visit(&p->Base, f);
        f.F32(ref p->MinSetting);
        f.F32(ref p->MaxSetting);
    }
}

internal static unsafe partial class NativeMethods
{
    /// <summary>
    /// The returned pointer is whatever Init returns after being given this type's Kind, not p
    /// itself.
    /// </summary>
    internal static OcaFloat32ActuatorConstructionParameters* _native_implementation_OcaFloat32ActuatorConstructionParameters_OcaFloat32ActuatorConstructionParameters(OcaFloat32ActuatorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaFloat32ActuatorConstructionParameters.Kind); }
    internal static OcaFloat32ActuatorConstructionParameters* _native_implementation_OcaFloat32ActuatorConstructionParameters_OcaFloat32ActuatorConstructionParameters(OcaFloat32ActuatorConstructionParameters* p, OcaFloat32ActuatorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// Plain field access with no validation, so MinSetting may end up greater than MaxSetting.
    /// </summary>
    internal static float _native_implementation_OcaFloat32ActuatorConstructionParameters_get_MinSetting(OcaFloat32ActuatorConstructionParameters* p) { return p->MinSetting; }
    internal static void _native_implementation_OcaFloat32ActuatorConstructionParameters_set_MinSetting(OcaFloat32ActuatorConstructionParameters* p, float value) { p->MinSetting = value; }
    internal static float _native_implementation_OcaFloat32ActuatorConstructionParameters_get_MaxSetting(OcaFloat32ActuatorConstructionParameters* p) { return p->MaxSetting; }
    internal static void _native_implementation_OcaFloat32ActuatorConstructionParameters_set_MaxSetting(OcaFloat32ActuatorConstructionParameters* p, float value) { p->MaxSetting = value; }
}

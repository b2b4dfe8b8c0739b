/// <summary>
/// Holds double-precision actuator construction parameters, laid out as the basic-actuator base
/// followed by MinSetting and MaxSetting. Visit is registered through CpKind.Add when Kind is
/// initialised, and it walks the base before the two bounds. The NativeMethods entries initialise
/// with that Kind, copy from a source, and get or set each bound in place.
/// </summary>
internal unsafe struct OcaFloat64ActuatorConstructionParameters
{
    internal OcaBasicActuatorConstructionParameters Base;
    internal double MinSetting;
    internal double MaxSetting;
    internal static readonly CpKind Kind = CpKind.Add<OcaFloat64ActuatorConstructionParameters>(Visit);

    internal static void Visit(OcaFloat64ActuatorConstructionParameters* p, CpFields f)
    {
        OcaBasicActuatorConstructionParameters.Visit(&p->Base, f);
        // F64 matches these double fields, where the single-precision actuator uses F32. The
        // visitor call has to follow the field type.
        f.F64(ref p->MinSetting);
        f.F64(ref p->MaxSetting);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaFloat64ActuatorConstructionParameters* _native_implementation_OcaFloat64ActuatorConstructionParameters_OcaFloat64ActuatorConstructionParameters(OcaFloat64ActuatorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaFloat64ActuatorConstructionParameters.Kind); }
    /// <summary>
    /// Delegates entirely to OcaRootConstructionParameters.Copy and returns its result.
    /// </summary>
    internal static OcaFloat64ActuatorConstructionParameters* _native_implementation_OcaFloat64ActuatorConstructionParameters_OcaFloat64ActuatorConstructionParameters(OcaFloat64ActuatorConstructionParameters* p, OcaFloat64ActuatorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// The accessors write straight into the struct p points to. A set takes effect at once and no
    /// bound check is made.
    /// </summary>
    internal static double _native_implementation_OcaFloat64ActuatorConstructionParameters_get_MinSetting(OcaFloat64ActuatorConstructionParameters* p) { return p->MinSetting; }
    internal static void _native_implementation_OcaFloat64ActuatorConstructionParameters_set_MinSetting(OcaFloat64ActuatorConstructionParameters* p, double value) { p->MinSetting = value; }
    internal static double _native_implementation_OcaFloat64ActuatorConstructionParameters_get_MaxSetting(OcaFloat64ActuatorConstructionParameters* p) { return p->MaxSetting; }
    internal static void _native_implementation_OcaFloat64ActuatorConstructionParameters_set_MaxSetting(OcaFloat64ActuatorConstructionParameters* p, double value) { p->MaxSetting = value; }
}

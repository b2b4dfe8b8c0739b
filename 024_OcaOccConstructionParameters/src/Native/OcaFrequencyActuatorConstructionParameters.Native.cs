/// <summary>
/// Holds construction parameters for a frequency actuator. The layout is the basic-actuator base
/// followed by a single-precision MinFrequency and MaxFrequency. Kind registers Visit, which visits
/// the base and then both frequencies. The NativeMethods entries initialise through Init with that
/// Kind, copy through Copy, and read or write each bound directly.
/// </summary>
internal unsafe struct OcaFrequencyActuatorConstructionParameters
{
    internal OcaBasicActuatorConstructionParameters Base;
    /// <summary>
    /// The frequency bounds are float, so they are visited with F32 like the other single-precision
    /// types.
    /// </summary>
    internal float MinFrequency;
    internal float MaxFrequency;
    internal static readonly CpKind Kind = CpKind.Add<OcaFrequencyActuatorConstructionParameters>(Visit);

    internal static void Visit(OcaFrequencyActuatorConstructionParameters* p, CpFields f)
    {
        // Base before own fields. Changing this order changes what a CpFields visitor receives
        // first.
        OcaBasicActuatorConstructionParameters.Visit(&p->Base, f);
        f.F32(ref p->MinFrequency);
        f.F32(ref p->MaxFrequency);
    }
}

internal static unsafe partial class NativeMethods
{
    /// <summary>
    /// Initialisation needs Kind, so it relies on the static field already being set.
    /// </summary>
    internal static OcaFrequencyActuatorConstructionParameters* _native_implementation_OcaFrequencyActuatorConstructionParameters_OcaFrequencyActuatorConstructionParameters(OcaFrequencyActuatorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaFrequencyActuatorConstructionParameters.Kind); }
    internal static OcaFrequencyActuatorConstructionParameters* _native_implementation_OcaFrequencyActuatorConstructionParameters_OcaFrequencyActuatorConstructionParameters(OcaFrequencyActuatorConstructionParameters* p, OcaFrequencyActuatorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// Direct field access; MinFrequency may be set above MaxFrequency.
    /// </summary>
    internal static float _native_implementation_OcaFrequencyActuatorConstructionParameters_get_MinFrequency(OcaFrequencyActuatorConstructionParameters* p) { return p->MinFrequency; }
    internal static void _native_implementation_OcaFrequencyActuatorConstructionParameters_set_MinFrequency(OcaFrequencyActuatorConstructionParameters* p, float value) { p->MinFrequency = value; }
    internal static float _native_implementation_OcaFrequencyActuatorConstructionParameters_get_MaxFrequency(OcaFrequencyActuatorConstructionParameters* p) { return p->MaxFrequency; }
    internal static void _native_implementation_OcaFrequencyActuatorConstructionParameters_set_MaxFrequency(OcaFrequencyActuatorConstructionParameters* p, float value) { p->MaxFrequency = value; }
}

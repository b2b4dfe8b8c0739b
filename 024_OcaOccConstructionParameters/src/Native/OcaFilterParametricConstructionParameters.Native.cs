/// <summary>
/// Parametric filter parameters bound frequency, in-band gain, width parameter and shape parameter
/// with pairs of floats on top of actuator parameters. Visit walks the actuator fields and then the
/// eight bounds in declaration order. NativeMethods offers construction in caller storage, copying,
/// and a getter and a setter for each bound through native pointers.
/// </summary>
internal unsafe struct OcaFilterParametricConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;
    internal float MinFrequency;
    internal float MaxFrequency;
    internal float MinInbandGain;
    internal float MaxInbandGain;
    internal float MinWidthParameter;
    internal float MaxWidthParameter;
    internal float MinShapeParameter;
    internal float MaxShapeParameter;
    /// <summary>
    /// Built once by CpKind.Add from Visit when the struct's static fields initialize; the first
    /// construct function passes it to Init, and the copying one does not use it.
    /// </summary>
    internal static readonly CpKind Kind = CpKind.Add<OcaFilterParametricConstructionParameters>(Visit);

    internal static void Visit(OcaFilterParametricConstructionParameters* p, CpFields f)
    {
        // Actuator fields come first, so the visiting order is the base values, then frequency,
        // gain, width and shape, each minimum before its maximum.
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
        f.F32(ref p->MinFrequency);
        f.F32(ref p->MaxFrequency);
        f.F32(ref p->MinInbandGain);
        f.F32(ref p->MaxInbandGain);
        f.F32(ref p->MinWidthParameter);
        f.F32(ref p->MaxWidthParameter);
        f.F32(ref p->MinShapeParameter);
        f.F32(ref p->MaxShapeParameter);
    }
}

internal static unsafe partial class NativeMethods
{
    /// <summary>
    /// Initializes the storage p points at as this kind; p must have room for the whole struct,
    /// which the caller allocates.
    /// </summary>
    internal static OcaFilterParametricConstructionParameters* _native_implementation_OcaFilterParametricConstructionParameters_OcaFilterParametricConstructionParameters(OcaFilterParametricConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaFilterParametricConstructionParameters.Kind); }
    /// <summary>
    /// Copies from source into p through OcaRootConstructionParameters.Copy; unlike the first
    /// overload it passes no Kind.
    /// </summary>
    internal static OcaFilterParametricConstructionParameters* _native_implementation_OcaFilterParametricConstructionParameters_OcaFilterParametricConstructionParameters(OcaFilterParametricConstructionParameters* p, OcaFilterParametricConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// The getter and setter pairs follow the field order, and each reads or writes one float
    /// through p with no range check.
    /// </summary>
    internal static float _native_implementation_OcaFilterParametricConstructionParameters_get_MinFrequency(OcaFilterParametricConstructionParameters* p) { return p->MinFrequency; }
    internal static void _native_implementation_OcaFilterParametricConstructionParameters_set_MinFrequency(OcaFilterParametricConstructionParameters* p, float value) { p->MinFrequency = value; }
    internal static float _native_implementation_OcaFilterParametricConstructionParameters_get_MaxFrequency(OcaFilterParametricConstructionParameters* p) { return p->MaxFrequency; }
    internal static void _native_implementation_OcaFilterParametricConstructionParameters_set_MaxFrequency(OcaFilterParametricConstructionParameters* p, float value) { p->MaxFrequency = value; }
    /// <summary>
    /// The in-band gain bounds are plain floats, so any value, NaN included, is stored as given.
    /// </summary>
    internal static float _native_implementation_OcaFilterParametricConstructionParameters_get_MinInbandGain(OcaFilterParametricConstructionParameters* p) { return p->MinInbandGain; }
    internal static void _native_implementation_OcaFilterParametricConstructionParameters_set_MinInbandGain(OcaFilterParametricConstructionParameters* p, float value) { p->MinInbandGain = value; }
    internal static float _native_implementation_OcaFilterParametricConstructionParameters_get_MaxInbandGain(OcaFilterParametricConstructionParameters* p) { return p->MaxInbandGain; }
    internal static void _native_implementation_OcaFilterParametricConstructionParameters_set_MaxInbandGain(OcaFilterParametricConstructionParameters* p, float value) { p->MaxInbandGain = value; }
    internal static float _native_implementation_OcaFilterParametricConstructionParameters_get_MinWidthParameter(OcaFilterParametricConstructionParameters* p) { return p->MinWidthParameter; }
    internal static void _native_implementation_OcaFilterParametricConstructionParameters_set_MinWidthParameter(OcaFilterParametricConstructionParameters* p, float value) { p->MinWidthParameter = value; }
    internal static float _native_implementation_OcaFilterParametricConstructionParameters_get_MaxWidthParameter(OcaFilterParametricConstructionParameters* p) { return p->MaxWidthParameter; }
    internal static void _native_implementation_OcaFilterParametricConstructionParameters_set_MaxWidthParameter(OcaFilterParametricConstructionParameters* p, float value) { p->MaxWidthParameter = value; }
    /// <summary>
    /// The shape bounds are the last fields of the struct, and setting them leaves every other
    /// field untouched.
    /// </summary>
    internal static float _native_implementation_OcaFilterParametricConstructionParameters_get_MinShapeParameter(OcaFilterParametricConstructionParameters* p) { return p->MinShapeParameter; }
    internal static void _native_implementation_OcaFilterParametricConstructionParameters_set_MinShapeParameter(OcaFilterParametricConstructionParameters* p, float value) { p->MinShapeParameter = value; }
    internal static float _native_implementation_OcaFilterParametricConstructionParameters_get_MaxShapeParameter(OcaFilterParametricConstructionParameters* p) { return p->MaxShapeParameter; }
    internal static void _native_implementation_OcaFilterParametricConstructionParameters_set_MaxShapeParameter(OcaFilterParametricConstructionParameters* p, float value) { p->MaxShapeParameter = value; }
}

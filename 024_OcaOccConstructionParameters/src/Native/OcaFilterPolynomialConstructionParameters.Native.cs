/// <summary>
/// Holds the construction parameters for a polynomial filter as a plain struct. The actuator base
/// comes first, then a single-precision sample-rate range, then a one-byte maximum order. The
/// static Kind passes Visit to CpKind.Add, so code that only holds a CpFields visitor can walk
/// every field of this type. The NativeMethods entries below initialise a struct through
/// OcaRootConstructionParameters.Init with that Kind, copy one from a source, and read or write
/// single fields through the pointer.
/// </summary>
internal unsafe struct OcaFilterPolynomialConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;
    internal float MinSampleRate;
    internal float MaxSampleRate;
    internal byte MaxOrder;
    /// <summary>
    /// Set by a static initialiser. The first NativeMethods entry below reads it, so that entry
    /// depends on this registration.
    /// </summary>
    internal static readonly CpKind Kind = CpKind.Add<OcaFilterPolynomialConstructionParameters>(Visit);

    internal static void Visit(OcaFilterPolynomialConstructionParameters* p, CpFields f)
    {
        // The inherited fields are visited first, then MinSampleRate, MaxSampleRate and MaxOrder
        // in declaration order. Reordering these calls changes the sequence a visitor sees.
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
        f.F32(ref p->MinSampleRate);
        f.F32(ref p->MaxSampleRate);
        // MaxOrder is a byte visited with U8, so it can only hold 0 to 255.
        f.U8(ref p->MaxOrder);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaFilterPolynomialConstructionParameters* _native_implementation_OcaFilterPolynomialConstructionParameters_OcaFilterPolynomialConstructionParameters(OcaFilterPolynomialConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaFilterPolynomialConstructionParameters.Kind); }
    /// <summary>
    /// The copy overload passes both pointers to OcaRootConstructionParameters.Copy and returns
    /// Copy's result.
    /// </summary>
    internal static OcaFilterPolynomialConstructionParameters* _native_implementation_OcaFilterPolynomialConstructionParameters_OcaFilterPolynomialConstructionParameters(OcaFilterPolynomialConstructionParameters* p, OcaFilterPolynomialConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// These getters and setters work on the field in place with no check, so nothing stops
    /// MinSampleRate being set above MaxSampleRate.
    /// </summary>
    internal static float _native_implementation_OcaFilterPolynomialConstructionParameters_get_MinSampleRate(OcaFilterPolynomialConstructionParameters* p) { return p->MinSampleRate; }
    internal static void _native_implementation_OcaFilterPolynomialConstructionParameters_set_MinSampleRate(OcaFilterPolynomialConstructionParameters* p, float value) { p->MinSampleRate = value; }
    internal static float _native_implementation_OcaFilterPolynomialConstructionParameters_get_MaxSampleRate(OcaFilterPolynomialConstructionParameters* p) { return p->MaxSampleRate; }
    internal static void _native_implementation_OcaFilterPolynomialConstructionParameters_set_MaxSampleRate(OcaFilterPolynomialConstructionParameters* p, float value) { p->MaxSampleRate = value; }
    internal static byte _native_implementation_OcaFilterPolynomialConstructionParameters_get_MaxOrder(OcaFilterPolynomialConstructionParameters* p) { return p->MaxOrder; }
    internal static void _native_implementation_OcaFilterPolynomialConstructionParameters_set_MaxOrder(OcaFilterPolynomialConstructionParameters* p, byte value) { p->MaxOrder = value; }
}

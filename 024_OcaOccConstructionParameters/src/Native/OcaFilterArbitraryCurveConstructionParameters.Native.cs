/// <summary>
/// Arbitrary curve filter parameters bound frequency, amplitude, phase and sample rate with pairs
/// of floats, and the TF length with a pair of 16-bit values, all on top of actuator parameters.
/// Visit walks the actuator fields and then these ten values in declaration order. Module1 offers
/// construction in place, copying, and one getter and one setter per field through native pointers.
/// </summary>
internal unsafe struct OcaFilterArbitraryCurveConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;
    internal float MinFrequency;
    internal float MaxFrequency;
    internal float MinAmplitude;
    internal float MaxAmplitude;
    internal float MinPhase;
    internal float MaxPhase;
    internal float MinSampleRate;
    internal float MaxSampleRate;
    /// <summary>
    /// Unsigned 16-bit, so each length bound holds 0 to 65535, while the bounds above are 32-bit
    /// floats.
    /// </summary>
    internal ushort MinTFLength;
    internal ushort MaxTFLength;
    internal static readonly CpKind Kind = CpKind.Add<OcaFilterArbitraryCurveConstructionParameters>(Visit);

    internal static void Visit(OcaFilterArbitraryCurveConstructionParameters* p, CpFields f)
    {
        // Base fields are visited first, so a visitor sees every actuator value before
        // MinFrequency.
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
        f.F32(ref p->MinFrequency);
        f.F32(ref p->MaxFrequency);
        f.F32(ref p->MinAmplitude);
        f.F32(ref p->MaxAmplitude);
        f.F32(ref p->MinPhase);
        f.F32(ref p->MaxPhase);
        f.F32(ref p->MinSampleRate);
        f.F32(ref p->MaxSampleRate);
        // The two lengths go through U16 rather than F32, which matches their ushort type;
        // changing a field's type means changing its visit call too.
        f.U16(ref p->MinTFLength);
        f.U16(ref p->MaxTFLength);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Passes this struct's Kind to Init on caller storage; p must already have room for the whole
    /// struct.
    /// </summary>
    internal static OcaFilterArbitraryCurveConstructionParameters* duu(OcaFilterArbitraryCurveConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaFilterArbitraryCurveConstructionParameters.Kind); }
    internal static OcaFilterArbitraryCurveConstructionParameters* duu(OcaFilterArbitraryCurveConstructionParameters* p, OcaFilterArbitraryCurveConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// Each getter returns the stored float as is, and each setter overwrites it, so a minimum can
    /// end up above its maximum unless the caller prevents it.
    /// </summary>
    internal static float duw(OcaFilterArbitraryCurveConstructionParameters* p) { return p->MinFrequency; }
    internal static void dux(OcaFilterArbitraryCurveConstructionParameters* p, float value) { p->MinFrequency = value; }
    internal static float duy(OcaFilterArbitraryCurveConstructionParameters* p) { return p->MaxFrequency; }
    internal static void duz(OcaFilterArbitraryCurveConstructionParameters* p, float value) { p->MaxFrequency = value; }
    internal static float dva(OcaFilterArbitraryCurveConstructionParameters* p) { return p->MinAmplitude; }
    internal static void dvb(OcaFilterArbitraryCurveConstructionParameters* p, float value) { p->MinAmplitude = value; }
    internal static float dvc(OcaFilterArbitraryCurveConstructionParameters* p) { return p->MaxAmplitude; }
    internal static void dvd(OcaFilterArbitraryCurveConstructionParameters* p, float value) { p->MaxAmplitude = value; }
    internal static float dve(OcaFilterArbitraryCurveConstructionParameters* p) { return p->MinPhase; }
    internal static void dvf(OcaFilterArbitraryCurveConstructionParameters* p, float value) { p->MinPhase = value; }
    internal static float dvg(OcaFilterArbitraryCurveConstructionParameters* p) { return p->MaxPhase; }
    internal static void dvh(OcaFilterArbitraryCurveConstructionParameters* p, float value) { p->MaxPhase = value; }
    internal static float dvi(OcaFilterArbitraryCurveConstructionParameters* p) { return p->MinSampleRate; }
    internal static void dvj(OcaFilterArbitraryCurveConstructionParameters* p, float value) { p->MinSampleRate = value; }
    internal static float dvk(OcaFilterArbitraryCurveConstructionParameters* p) { return p->MaxSampleRate; }
    internal static void dvl(OcaFilterArbitraryCurveConstructionParameters* p, float value) { p->MaxSampleRate = value; }
    /// <summary>
    /// The length accessors take and return ushort, so callers cast wider integers and keep them
    /// within 0 to 65535.
    /// </summary>
    internal static ushort dvm(OcaFilterArbitraryCurveConstructionParameters* p) { return p->MinTFLength; }
    internal static void dvn(OcaFilterArbitraryCurveConstructionParameters* p, ushort value) { p->MinTFLength = value; }
    internal static ushort dvo(OcaFilterArbitraryCurveConstructionParameters* p) { return p->MaxTFLength; }
    internal static void dvp(OcaFilterArbitraryCurveConstructionParameters* p, ushort value) { p->MaxTFLength = value; }
}

/// <summary>
/// FIR filter parameters bound filter length with two 32-bit unsigned values and sample rate with
/// two floats, on top of actuator parameters. Visit covers them after the actuator fields, and
/// Module1 constructs, copies and accesses them through native pointers.
/// </summary>
internal unsafe struct OcaFilterFIRConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;
    /// <summary>
    /// The lengths are 32-bit unsigned, so they reach 4294967295, wider than the 16-bit TF lengths
    /// of the arbitrary curve filter.
    /// </summary>
    internal uint MinLength;
    internal uint MaxLength;
    internal float MinSampleRate;
    internal float MaxSampleRate;
    internal static readonly CpKind Kind = CpKind.Add<OcaFilterFIRConstructionParameters>(Visit);

    internal static void Visit(OcaFilterFIRConstructionParameters* p, CpFields f)
    {
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
        // The lengths are visited with U32 before the sample rates with F32, following declaration
        // order.
        f.U32(ref p->MinLength);
        f.U32(ref p->MaxLength);
        f.F32(ref p->MinSampleRate);
        f.F32(ref p->MaxSampleRate);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Runs Init on caller storage with this struct's Kind and returns its result.
    /// </summary>
    internal static OcaFilterFIRConstructionParameters* dwa(OcaFilterFIRConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaFilterFIRConstructionParameters.Kind); }
    internal static OcaFilterFIRConstructionParameters* dwa(OcaFilterFIRConstructionParameters* p, OcaFilterFIRConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static uint dwc(OcaFilterFIRConstructionParameters* p) { return p->MinLength; }
    internal static void dwd(OcaFilterFIRConstructionParameters* p, uint value) { p->MinLength = value; }
    internal static uint dwe(OcaFilterFIRConstructionParameters* p) { return p->MaxLength; }
    internal static void dwf(OcaFilterFIRConstructionParameters* p, uint value) { p->MaxLength = value; }
    internal static float dwg(OcaFilterFIRConstructionParameters* p) { return p->MinSampleRate; }
    internal static void dwh(OcaFilterFIRConstructionParameters* p, float value) { p->MinSampleRate = value; }
    internal static float dwi(OcaFilterFIRConstructionParameters* p) { return p->MaxSampleRate; }
    internal static void dwj(OcaFilterFIRConstructionParameters* p, float value) { p->MaxSampleRate = value; }
}

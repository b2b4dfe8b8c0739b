/// <summary>
/// Classical filter parameters bound frequency with two floats and filter order with two 16-bit
/// values on top of actuator parameters. Visit reaches them after the actuator fields, and Module1
/// constructs, copies and accesses them through native pointers.
/// </summary>
internal unsafe struct OcaFilterClassicalConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;
    internal float MinFrequency;
    internal float MaxFrequency;
    internal ushort MinOrder;
    internal ushort MaxOrder;
    internal static readonly CpKind Kind = CpKind.Add<OcaFilterClassicalConstructionParameters>(Visit);

    internal static void Visit(OcaFilterClassicalConstructionParameters* p, CpFields f)
    {
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
        f.F32(ref p->MinFrequency);
        f.F32(ref p->MaxFrequency);
        // The order bounds use U16 to match their ushort fields, and each holds 0 to 65535.
        f.U16(ref p->MinOrder);
        f.U16(ref p->MaxOrder);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// One overload initializes caller storage with this kind; the other copies source into p.
    /// </summary>
    internal static OcaFilterClassicalConstructionParameters* dvq(OcaFilterClassicalConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaFilterClassicalConstructionParameters.Kind); }
    internal static OcaFilterClassicalConstructionParameters* dvq(OcaFilterClassicalConstructionParameters* p, OcaFilterClassicalConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// These are plain field reads and writes, with no check that the minimum stays at or below the
    /// maximum.
    /// </summary>
    internal static float dvs(OcaFilterClassicalConstructionParameters* p) { return p->MinFrequency; }
    internal static void dvt(OcaFilterClassicalConstructionParameters* p, float value) { p->MinFrequency = value; }
    internal static float dvu(OcaFilterClassicalConstructionParameters* p) { return p->MaxFrequency; }
    internal static void dvv(OcaFilterClassicalConstructionParameters* p, float value) { p->MaxFrequency = value; }
    internal static ushort dvw(OcaFilterClassicalConstructionParameters* p) { return p->MinOrder; }
    internal static void dvx(OcaFilterClassicalConstructionParameters* p, ushort value) { p->MinOrder = value; }
    internal static ushort dvy(OcaFilterClassicalConstructionParameters* p) { return p->MaxOrder; }
    internal static void dvz(OcaFilterClassicalConstructionParameters* p, ushort value) { p->MaxOrder = value; }
}

/// <summary>
/// Current sensor parameters add a minimum and a maximum reading to basic sensor parameters; Visit
/// appends both after the base fields, and Module1 constructs, copies, reads and writes them
/// through native pointers.
/// </summary>
internal unsafe struct OcaCurrentSensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    /// <summary>
    /// The setters take any float, so keeping MinReading no greater than MaxReading is left to the
    /// caller.
    /// </summary>
    internal float MinReading;
    internal float MaxReading;
    internal static readonly CpKind Kind = CpKind.Add<OcaCurrentSensorConstructionParameters>(Visit);

    internal static void Visit(OcaCurrentSensorConstructionParameters* p, CpFields f)
    {
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
        // The minimum comes first and then the maximum, and any CpFields visitor sees them in that
        // order.
        f.F32(ref p->MinReading);
        f.F32(ref p->MaxReading);
    }
}

internal unsafe partial class Module1
{
    internal static OcaCurrentSensorConstructionParameters* efb(OcaCurrentSensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaCurrentSensorConstructionParameters.Kind); }
    internal static OcaCurrentSensorConstructionParameters* efb(OcaCurrentSensorConstructionParameters* p, OcaCurrentSensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static float efd(OcaCurrentSensorConstructionParameters* p) { return p->MinReading; }
    internal static void efe(OcaCurrentSensorConstructionParameters* p, float value) { p->MinReading = value; }
    internal static float eff(OcaCurrentSensorConstructionParameters* p) { return p->MaxReading; }
    internal static void efg(OcaCurrentSensorConstructionParameters* p, float value) { p->MaxReading = value; }
}

/// <summary>
/// Holds construction parameters for a frequency sensor: a basic-sensor base plus single-precision
/// MinReading and MaxReading. Kind ties Visit to this type, and Module1 supplies the initialise,
/// copy and field routines.
/// </summary>
internal unsafe struct OcaFrequencySensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    internal float MinReading;
    internal float MaxReading;
    internal static readonly CpKind Kind = CpKind.Add<OcaFrequencySensorConstructionParameters>(Visit);

    internal static void Visit(OcaFrequencySensorConstructionParameters* p, CpFields f)
    {
        // Inherited fields are visited first, then MinReading and MaxReading.
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
        f.F32(ref p->MinReading);
        f.F32(ref p->MaxReading);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// eft initialises with Kind; its two-pointer overload copies from source.
    /// </summary>
    internal static OcaFrequencySensorConstructionParameters* eft(OcaFrequencySensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaFrequencySensorConstructionParameters.Kind); }
    internal static OcaFrequencySensorConstructionParameters* eft(OcaFrequencySensorConstructionParameters* p, OcaFrequencySensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// efv and efw handle MinReading, and efx and efy handle MaxReading, as plain unchecked reads
    /// and writes.
    /// </summary>
    internal static float efv(OcaFrequencySensorConstructionParameters* p) { return p->MinReading; }
    internal static void efw(OcaFrequencySensorConstructionParameters* p, float value) { p->MinReading = value; }
    internal static float efx(OcaFrequencySensorConstructionParameters* p) { return p->MaxReading; }
    internal static void efy(OcaFrequencySensorConstructionParameters* p, float value) { p->MaxReading = value; }
}

/// <summary>
/// Holds gain-sensor construction parameters: a basic-sensor base followed by single-precision
/// MinReading and MaxReading. Kind registers Visit, and Module1 wraps initialisation, copying and
/// field access.
/// </summary>
internal unsafe struct OcaGainSensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    internal float MinReading;
    internal float MaxReading;
    internal static readonly CpKind Kind = CpKind.Add<OcaGainSensorConstructionParameters>(Visit);

    internal static void Visit(OcaGainSensorConstructionParameters* p, CpFields f)
    {
        // Base fields are visited before the two readings.
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
        f.F32(ref p->MinReading);
        f.F32(ref p->MaxReading);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// The efz overloads initialise with Kind or copy from source, depending on the argument count.
    /// </summary>
    internal static OcaGainSensorConstructionParameters* efz(OcaGainSensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaGainSensorConstructionParameters.Kind); }
    internal static OcaGainSensorConstructionParameters* efz(OcaGainSensorConstructionParameters* p, OcaGainSensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// egb and egc read and write MinReading, and egd and ege read and write MaxReading, with no
    /// check between them.
    /// </summary>
    internal static float egb(OcaGainSensorConstructionParameters* p) { return p->MinReading; }
    internal static void egc(OcaGainSensorConstructionParameters* p, float value) { p->MinReading = value; }
    internal static float egd(OcaGainSensorConstructionParameters* p) { return p->MaxReading; }
    internal static void ege(OcaGainSensorConstructionParameters* p, float value) { p->MaxReading = value; }
}

/// <summary>
/// Holds construction parameters for a 16-bit integer sensor: the basic-sensor base followed by
/// short MinReading and MaxReading. Kind registers Visit, which walks the base and then both
/// readings. NativeModule supplies initialise, copy and accessor entries.
/// </summary>
internal unsafe struct OcaInt16SensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    internal short MinReading;
    internal short MaxReading;
    internal static readonly CpKind Kind = CpKind.Add<OcaInt16SensorConstructionParameters>(Visit);

    internal static void Visit(OcaInt16SensorConstructionParameters* p, CpFields f)
    {
        // Base first, then MinReading and MaxReading, each through I16 to match the short type.
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
        f.I16(ref p->MinReading);
        f.I16(ref p->MaxReading);
    }
}

internal static unsafe partial class NativeModule
{
    /// <summary>
    /// The overloads share one name: one pointer initialises with Kind, two pointers copy from
    /// source.
    /// </summary>
    internal static OcaInt16SensorConstructionParameters* ConstructInt16SensorParameters(OcaInt16SensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaInt16SensorConstructionParameters.Kind); }
    internal static OcaInt16SensorConstructionParameters* ConstructInt16SensorParameters(OcaInt16SensorConstructionParameters* p, OcaInt16SensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// Direct reads and writes. Values outside -32768 to 32767 cannot be passed, since the
    /// parameter is a short.
    /// </summary>
    internal static short GetInt16SensorMinReading(OcaInt16SensorConstructionParameters* p) { return p->MinReading; }
    internal static void SetInt16SensorMinReading(OcaInt16SensorConstructionParameters* p, short value) { p->MinReading = value; }
    internal static short GetInt16SensorMaxReading(OcaInt16SensorConstructionParameters* p) { return p->MaxReading; }
    internal static void SetInt16SensorMaxReading(OcaInt16SensorConstructionParameters* p, short value) { p->MaxReading = value; }
}

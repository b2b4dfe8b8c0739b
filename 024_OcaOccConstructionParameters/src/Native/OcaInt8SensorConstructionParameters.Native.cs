/// <summary>
/// Holds construction parameters for a sensor with signed 8-bit reading limits: the basic sensor
/// parameters come first, then MinReading and MaxReading. Kind registers Visit, which hands the
/// base fields and then the two limits to CpFields in that order. The NativeModule functions
/// initialise or copy a block and read or write each limit.
/// </summary>
internal unsafe struct OcaInt8SensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    internal sbyte MinReading;
    internal sbyte MaxReading;
    internal static readonly CpKind Kind = CpKind.Add<OcaInt8SensorConstructionParameters>(Visit);

    internal static void Visit(OcaInt8SensorConstructionParameters* p, CpFields f)
    {
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
        f.I8(ref p->MinReading);
        f.I8(ref p->MaxReading);
    }
}

internal static unsafe partial class NativeModule
{
    internal static OcaInt8SensorConstructionParameters* ConstructInt8SensorParameters(OcaInt8SensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaInt8SensorConstructionParameters.Kind); }
    /// <summary>
    /// Copies from source into p through the root Copy routine rather than field by field, and
    /// returns what that routine returns.
    /// </summary>
    internal static OcaInt8SensorConstructionParameters* ConstructInt8SensorParameters(OcaInt8SensorConstructionParameters* p, OcaInt8SensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static sbyte GetInt8SensorMinReading(OcaInt8SensorConstructionParameters* p) { return p->MinReading; }
    internal static void SetInt8SensorMinReading(OcaInt8SensorConstructionParameters* p, sbyte value) { p->MinReading = value; }
    internal static sbyte GetInt8SensorMaxReading(OcaInt8SensorConstructionParameters* p) { return p->MaxReading; }
    internal static void SetInt8SensorMaxReading(OcaInt8SensorConstructionParameters* p, sbyte value) { p->MaxReading = value; }
}

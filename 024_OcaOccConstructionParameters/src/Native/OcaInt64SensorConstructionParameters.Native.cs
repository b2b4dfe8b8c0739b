/// <summary>
/// Holds construction parameters for a 64-bit integer sensor: the basic-sensor base followed by
/// long MinReading and MaxReading. Kind registers Visit, which walks the base and then both
/// readings. NativeModule offers initialise, copy and accessor entries over raw pointers.
/// </summary>
internal unsafe struct OcaInt64SensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    internal long MinReading;
    internal long MaxReading;
    internal static readonly CpKind Kind = CpKind.Add<OcaInt64SensorConstructionParameters>(Visit);

    internal static void Visit(OcaInt64SensorConstructionParameters* p, CpFields f)
    {
        // Base before own fields, and each reading goes through I64 to match the long type.
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
        f.I64(ref p->MinReading);
        f.I64(ref p->MaxReading);
    }
}

internal static unsafe partial class NativeModule
{
    /// <summary>
    /// The overloads share one name: a single pointer initialises with Kind, and a source pointer
    /// selects the copy.
    /// </summary>
    internal static OcaInt64SensorConstructionParameters* ConstructInt64SensorParameters(OcaInt64SensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaInt64SensorConstructionParameters.Kind); }
    internal static OcaInt64SensorConstructionParameters* ConstructInt64SensorParameters(OcaInt64SensorConstructionParameters* p, OcaInt64SensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// Direct field reads and writes; nothing keeps MinReading at or below MaxReading.
    /// </summary>
    internal static long GetInt64SensorMinReading(OcaInt64SensorConstructionParameters* p) { return p->MinReading; }
    internal static void SetInt64SensorMinReading(OcaInt64SensorConstructionParameters* p, long value) { p->MinReading = value; }
    internal static long GetInt64SensorMaxReading(OcaInt64SensorConstructionParameters* p) { return p->MaxReading; }
    internal static void SetInt64SensorMaxReading(OcaInt64SensorConstructionParameters* p, long value) { p->MaxReading = value; }
}

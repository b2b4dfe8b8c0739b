/// <summary>
/// Holds construction parameters for a 32-bit integer sensor: a basic-sensor base, then int
/// MinReading and MaxReading. Visit walks the base and then the readings, and it is registered
/// through Kind. NativeModule provides the initialise, copy and accessor entries.
/// </summary>
internal unsafe struct OcaInt32SensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    internal int MinReading;
    internal int MaxReading;
    internal static readonly CpKind Kind = CpKind.Add<OcaInt32SensorConstructionParameters>(Visit);

    internal static void Visit(OcaInt32SensorConstructionParameters* p, CpFields f)
    {
        // Base fields first, then the readings through I32 in declaration order.
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
        f.I32(ref p->MinReading);
        f.I32(ref p->MaxReading);
    }
}

internal static unsafe partial class NativeModule
{
    /// <summary>
    /// The one-pointer overload initialises with Kind, and the two-pointer overload copies from
    /// source.
    /// </summary>
    internal static OcaInt32SensorConstructionParameters* ConstructInt32SensorParameters(OcaInt32SensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaInt32SensorConstructionParameters.Kind); }
    internal static OcaInt32SensorConstructionParameters* ConstructInt32SensorParameters(OcaInt32SensorConstructionParameters* p, OcaInt32SensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// Each getter or setter touches one field directly, so the readings can be set in either order
    /// and may end up inverted.
    /// </summary>
    internal static int GetInt32SensorMinReading(OcaInt32SensorConstructionParameters* p) { return p->MinReading; }
    internal static void SetInt32SensorMinReading(OcaInt32SensorConstructionParameters* p, int value) { p->MinReading = value; }
    internal static int GetInt32SensorMaxReading(OcaInt32SensorConstructionParameters* p) { return p->MaxReading; }
    internal static void SetInt32SensorMaxReading(OcaInt32SensorConstructionParameters* p, int value) { p->MaxReading = value; }
}

/// <summary>
/// Native block of temperature sensor construction parameters: the basic sensor block comes first,
/// then a float minimum and maximum reading. Visit walks the base block before the two floats. The
/// CpKind built from Visit lets OcaRootConstructionParameters.Init and Copy handle this struct
/// without knowing its fields. The NativeMethods functions prepare or copy a block in place and get
/// or set each reading through a pointer, and nothing here keeps MinReading at or below MaxReading.
/// </summary>
internal unsafe struct OcaTemperatureSensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    internal float MinReading;
    internal float MaxReading;
    internal static readonly CpKind Kind = CpKind.Add<OcaTemperatureSensorConstructionParameters>(Visit);

    internal static void Visit(OcaTemperatureSensorConstructionParameters* p, CpFields f)
    {
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
        f.F32(ref p->MinReading);
        f.F32(ref p->MaxReading);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaTemperatureSensorConstructionParameters* ConstructTemperatureSensorParameters(OcaTemperatureSensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaTemperatureSensorConstructionParameters.Kind); }
    /// <summary>
    /// Copies source into p through Copy rather than preparing p with Kind; the result is whatever
    /// pointer Copy returns.
    /// </summary>
    internal static OcaTemperatureSensorConstructionParameters* ConstructTemperatureSensorParameters(OcaTemperatureSensorConstructionParameters* p, OcaTemperatureSensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static float GetTemperatureSensorMinReading(OcaTemperatureSensorConstructionParameters* p) { return p->MinReading; }
    internal static void SetTemperatureSensorMinReading(OcaTemperatureSensorConstructionParameters* p, float value) { p->MinReading = value; }
    internal static float GetTemperatureSensorMaxReading(OcaTemperatureSensorConstructionParameters* p) { return p->MaxReading; }
    internal static void SetTemperatureSensorMaxReading(OcaTemperatureSensorConstructionParameters* p, float value) { p->MaxReading = value; }
}

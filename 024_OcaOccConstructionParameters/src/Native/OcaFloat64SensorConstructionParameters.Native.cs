/// <summary>
/// Holds double-precision sensor construction parameters: the basic-sensor base, then MinReading
/// and MaxReading. Kind registers Visit so the fields can be walked generically, and Module1
/// provides initialise, copy and accessor routines over raw pointers.
/// </summary>
internal unsafe struct OcaFloat64SensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    internal double MinReading;
    internal double MaxReading;
    internal static readonly CpKind Kind = CpKind.Add<OcaFloat64SensorConstructionParameters>(Visit);

    internal static void Visit(OcaFloat64SensorConstructionParameters* p, CpFields f)
    {
        // The base is visited before the readings, and both readings go through F64 to match their
        // double type.
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
        f.F64(ref p->MinReading);
        f.F64(ref p->MaxReading);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// efn is overloaded: the one-pointer form initialises with this type's Kind, the two-pointer
    /// form copies from source.
    /// </summary>
    internal static OcaFloat64SensorConstructionParameters* efn(OcaFloat64SensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaFloat64SensorConstructionParameters.Kind); }
    internal static OcaFloat64SensorConstructionParameters* efn(OcaFloat64SensorConstructionParameters* p, OcaFloat64SensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// efp and efq get and set MinReading, and efr and efs get and set MaxReading, with no range
    /// check.
    /// </summary>
    internal static double efp(OcaFloat64SensorConstructionParameters* p) { return p->MinReading; }
    internal static void efq(OcaFloat64SensorConstructionParameters* p, double value) { p->MinReading = value; }
    internal static double efr(OcaFloat64SensorConstructionParameters* p) { return p->MaxReading; }
    internal static void efs(OcaFloat64SensorConstructionParameters* p, double value) { p->MaxReading = value; }
}

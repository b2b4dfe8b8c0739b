/// <summary>
/// Native block of voltage sensor construction parameters: the basic sensor block, then a float
/// minimum and maximum reading, which Visit covers after the base. Kind, built from Visit, lets
/// Init prepare a new block and Copy duplicate one. The NativeMethods functions construct or copy a
/// block in place and read or store each reading through the pointer, without comparing the two.
/// </summary>
internal unsafe struct OcaVoltageSensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    internal float MinReading;
    internal float MaxReading;
    internal static readonly CpKind Kind = CpKind.Add<OcaVoltageSensorConstructionParameters>(Visit);

    internal static void Visit(OcaVoltageSensorConstructionParameters* p, CpFields f)
    {
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
        f.F32(ref p->MinReading);
        f.F32(ref p->MaxReading);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaVoltageSensorConstructionParameters* ConstructVoltageSensorParameters(OcaVoltageSensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaVoltageSensorConstructionParameters.Kind); }
    /// <summary>
    /// This overload copies from source through Copy instead of using Kind.
    /// </summary>
    internal static OcaVoltageSensorConstructionParameters* ConstructVoltageSensorParameters(OcaVoltageSensorConstructionParameters* p, OcaVoltageSensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static float GetVoltageSensorMinReading(OcaVoltageSensorConstructionParameters* p) { return p->MinReading; }
    internal static void SetVoltageSensorMinReading(OcaVoltageSensorConstructionParameters* p, float value) { p->MinReading = value; }
    internal static float GetVoltageSensorMaxReading(OcaVoltageSensorConstructionParameters* p) { return p->MaxReading; }
    internal static void SetVoltageSensorMaxReading(OcaVoltageSensorConstructionParameters* p, float value) { p->MaxReading = value; }
}

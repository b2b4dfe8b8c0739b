/// <summary>
/// Native block of time interval sensor construction parameters: the basic sensor block, then a
/// float minimum and maximum reading, visited in that order by Visit. Kind is built once from Visit
/// so that OcaRootConstructionParameters.Init can prepare a fresh block and Copy can duplicate one.
/// The NativeMethods functions either construct a block in place or copy one, and the get and set
/// functions read or store a reading directly, with no check against the other bound.
/// </summary>
internal unsafe struct OcaTimeIntervalSensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    internal float MinReading;
    internal float MaxReading;
    internal static readonly CpKind Kind = CpKind.Add<OcaTimeIntervalSensorConstructionParameters>(Visit);

    internal static void Visit(OcaTimeIntervalSensorConstructionParameters* p, CpFields f)
    {
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
        f.F32(ref p->MinReading);
        f.F32(ref p->MaxReading);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaTimeIntervalSensorConstructionParameters* ConstructTimeIntervalSensorParameters(OcaTimeIntervalSensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaTimeIntervalSensorConstructionParameters.Kind); }
    /// <summary>
    /// The two-pointer overload fills p from source with Copy instead of starting from Kind.
    /// </summary>
    internal static OcaTimeIntervalSensorConstructionParameters* ConstructTimeIntervalSensorParameters(OcaTimeIntervalSensorConstructionParameters* p, OcaTimeIntervalSensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static float GetTimeIntervalSensorMinReading(OcaTimeIntervalSensorConstructionParameters* p) { return p->MinReading; }
    internal static void SetTimeIntervalSensorMinReading(OcaTimeIntervalSensorConstructionParameters* p, float value) { p->MinReading = value; }
    internal static float GetTimeIntervalSensorMaxReading(OcaTimeIntervalSensorConstructionParameters* p) { return p->MaxReading; }
    internal static void SetTimeIntervalSensorMaxReading(OcaTimeIntervalSensorConstructionParameters* p, float value) { p->MaxReading = value; }
}

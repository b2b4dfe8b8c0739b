/// <summary>
/// Native block of 64-bit sensor construction parameters: the basic sensor block, then an unsigned
/// 64-bit minimum and maximum reading, visited base first by Visit. Init uses Kind, built from
/// Visit, to prepare a new block, and Copy duplicates an existing one. The NativeMethods functions
/// below do both in place and read or store each reading with no check between the two.
/// </summary>
internal unsafe struct OcaUint64SensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    internal ulong MinReading;
    internal ulong MaxReading;
    internal static readonly CpKind Kind = CpKind.Add<OcaUint64SensorConstructionParameters>(Visit);

    internal static void Visit(OcaUint64SensorConstructionParameters* p, CpFields f)
    {
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
        f.U64(ref p->MinReading);
        f.U64(ref p->MaxReading);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaUint64SensorConstructionParameters* ConstructUint64SensorParameters(OcaUint64SensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaUint64SensorConstructionParameters.Kind); }
    /// <summary>
    /// The second overload copies from source through Copy.
    /// </summary>
    internal static OcaUint64SensorConstructionParameters* ConstructUint64SensorParameters(OcaUint64SensorConstructionParameters* p, OcaUint64SensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static ulong GetUint64SensorMinReading(OcaUint64SensorConstructionParameters* p) { return p->MinReading; }
    internal static void SetUint64SensorMinReading(OcaUint64SensorConstructionParameters* p, ulong value) { p->MinReading = value; }
    internal static ulong GetUint64SensorMaxReading(OcaUint64SensorConstructionParameters* p) { return p->MaxReading; }
    internal static void SetUint64SensorMaxReading(OcaUint64SensorConstructionParameters* p, ulong value) { p->MaxReading = value; }
}

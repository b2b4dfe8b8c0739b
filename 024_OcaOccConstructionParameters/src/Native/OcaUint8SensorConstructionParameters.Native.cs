/// <summary>
/// Native block of 8-bit sensor construction parameters: the basic sensor block, followed by a byte
/// minimum and maximum reading that Visit walks after the base. Kind comes from Visit and is what
/// Init uses to prepare a fresh block, while Copy duplicates one. The NativeMethods functions below
/// construct or copy in place and get or set each reading directly.
/// </summary>
internal unsafe struct OcaUint8SensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    internal byte MinReading;
    internal byte MaxReading;
    internal static readonly CpKind Kind = CpKind.Add<OcaUint8SensorConstructionParameters>(Visit);

    internal static void Visit(OcaUint8SensorConstructionParameters* p, CpFields f)
    {
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
        f.U8(ref p->MinReading);
        f.U8(ref p->MaxReading);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaUint8SensorConstructionParameters* ConstructUint8SensorParameters(OcaUint8SensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaUint8SensorConstructionParameters.Kind); }
    /// <summary>
    /// It copies source into p rather than starting p from Kind.
    /// </summary>
    internal static OcaUint8SensorConstructionParameters* ConstructUint8SensorParameters(OcaUint8SensorConstructionParameters* p, OcaUint8SensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static byte GetUint8SensorMinReading(OcaUint8SensorConstructionParameters* p) { return p->MinReading; }
    internal static void SetUint8SensorMinReading(OcaUint8SensorConstructionParameters* p, byte value) { p->MinReading = value; }
    internal static byte GetUint8SensorMaxReading(OcaUint8SensorConstructionParameters* p) { return p->MaxReading; }
    internal static void SetUint8SensorMaxReading(OcaUint8SensorConstructionParameters* p, byte value) { p->MaxReading = value; }
}

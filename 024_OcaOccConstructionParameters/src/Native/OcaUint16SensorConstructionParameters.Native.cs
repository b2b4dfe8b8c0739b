/// <summary>
/// Native block of 16-bit sensor construction parameters: the basic sensor block, then an unsigned
/// 16-bit minimum and maximum reading. Visit covers the base block before the two readings, and
/// Kind, built from Visit, is what Init uses to prepare a new block. The NativeMethods functions
/// below construct or copy a block in place and read or write each reading directly.
/// </summary>
internal unsafe struct OcaUint16SensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    internal ushort MinReading;
    internal ushort MaxReading;
    internal static readonly CpKind Kind = CpKind.Add<OcaUint16SensorConstructionParameters>(Visit);

    internal static void Visit(OcaUint16SensorConstructionParameters* p, CpFields f)
    {
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
        f.U16(ref p->MinReading);
        f.U16(ref p->MaxReading);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaUint16SensorConstructionParameters* ConstructUint16SensorParameters(OcaUint16SensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaUint16SensorConstructionParameters.Kind); }
    /// <summary>
    /// Copy fills p from source; it does not prepare p with Kind first.
    /// </summary>
    internal static OcaUint16SensorConstructionParameters* ConstructUint16SensorParameters(OcaUint16SensorConstructionParameters* p, OcaUint16SensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static ushort GetUint16SensorMinReading(OcaUint16SensorConstructionParameters* p) { return p->MinReading; }
    internal static void SetUint16SensorMinReading(OcaUint16SensorConstructionParameters* p, ushort value) { p->MinReading = value; }
    internal static ushort GetUint16SensorMaxReading(OcaUint16SensorConstructionParameters* p) { return p->MaxReading; }
    internal static void SetUint16SensorMaxReading(OcaUint16SensorConstructionParameters* p, ushort value) { p->MaxReading = value; }
}

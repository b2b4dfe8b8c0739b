/// <summary>
/// Native block of 32-bit sensor construction parameters: the basic sensor block, followed by an
/// unsigned 32-bit minimum and maximum reading, with Visit walking the base block first. Kind,
/// created from Visit, lets Init prepare a block and Copy duplicate one without naming fields. The
/// NativeMethods functions construct or copy a block in place and get or set the readings through
/// the pointer.
/// </summary>
internal unsafe struct OcaUint32SensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    internal uint MinReading;
    internal uint MaxReading;
    internal static readonly CpKind Kind = CpKind.Add<OcaUint32SensorConstructionParameters>(Visit);

    internal static void Visit(OcaUint32SensorConstructionParameters* p, CpFields f)
    {
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
        f.U32(ref p->MinReading);
        f.U32(ref p->MaxReading);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaUint32SensorConstructionParameters* ConstructUint32SensorParameters(OcaUint32SensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaUint32SensorConstructionParameters.Kind); }
    /// <summary>
    /// With a source, Copy duplicates it into p instead of a fresh Init.
    /// </summary>
    internal static OcaUint32SensorConstructionParameters* ConstructUint32SensorParameters(OcaUint32SensorConstructionParameters* p, OcaUint32SensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static uint GetUint32SensorMinReading(OcaUint32SensorConstructionParameters* p) { return p->MinReading; }
    internal static void SetUint32SensorMinReading(OcaUint32SensorConstructionParameters* p, uint value) { p->MinReading = value; }
    internal static uint GetUint32SensorMaxReading(OcaUint32SensorConstructionParameters* p) { return p->MaxReading; }
    internal static void SetUint32SensorMaxReading(OcaUint32SensorConstructionParameters* p, uint value) { p->MaxReading = value; }
}

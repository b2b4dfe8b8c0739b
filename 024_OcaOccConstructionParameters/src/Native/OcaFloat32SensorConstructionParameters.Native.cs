/// <summary>
/// Holds construction parameters for a sensor with single-precision readings. A basic-sensor base
/// is followed by MinReading and MaxReading, and the struct is registered through Kind so a
/// CpFields visitor can walk it. Module1 supplies the initialise, copy and field-access routines.
/// </summary>
internal unsafe struct OcaFloat32SensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    internal float MinReading;
    internal float MaxReading;
    internal static readonly CpKind Kind = CpKind.Add<OcaFloat32SensorConstructionParameters>(Visit);

    internal static void Visit(OcaFloat32SensorConstructionParameters* p, CpFields f)
    {
        // Base first, then the two readings in declaration order.
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
        f.F32(ref p->MinReading);
        f.F32(ref p->MaxReading);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// The efh overloads are split by arguments: this one initialises with Kind, the next one
    /// copies from source.
    /// </summary>
    internal static OcaFloat32SensorConstructionParameters* efh(OcaFloat32SensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaFloat32SensorConstructionParameters.Kind); }
    internal static OcaFloat32SensorConstructionParameters* efh(OcaFloat32SensorConstructionParameters* p, OcaFloat32SensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// efj and efk read and write MinReading, and efl and efm do the same for MaxReading. None of
    /// them checks the range.
    /// </summary>
    internal static float efj(OcaFloat32SensorConstructionParameters* p) { return p->MinReading; }
    internal static void efk(OcaFloat32SensorConstructionParameters* p, float value) { p->MinReading = value; }
    internal static float efl(OcaFloat32SensorConstructionParameters* p) { return p->MaxReading; }
    internal static void efm(OcaFloat32SensorConstructionParameters* p, float value) { p->MaxReading = value; }
}

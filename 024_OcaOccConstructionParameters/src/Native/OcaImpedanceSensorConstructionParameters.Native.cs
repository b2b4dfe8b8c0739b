/// <summary>
/// Holds impedance-sensor construction parameters whose reading bounds are OcaImpedance records
/// held by pointer. Visit walks the base and then both pointers through Rec. NativeModule
/// initialises and copies the struct and goes through CpField to get or set each bound.
/// </summary>
internal unsafe struct OcaImpedanceSensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    /// <summary>
    /// Pointer fields: the struct refers to OcaImpedance records rather than holding them inline
    /// like the numeric sibling types.
    /// </summary>
    internal OcaImpedance* MinReading;
    internal OcaImpedance* MaxReading;
    internal static readonly CpKind Kind = CpKind.Add<OcaImpedanceSensorConstructionParameters>(Visit);

    internal static void Visit(OcaImpedanceSensorConstructionParameters* p, CpFields f)
    {
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
        // Rec receives the pointer by ref together with the OcaImpedance and OcaImpedanceModel
        // types, so the visitor can assign the stored pointer itself.
        f.Rec<OcaImpedance, OcaImpedanceModel>(ref p->MinReading);
        f.Rec<OcaImpedance, OcaImpedanceModel>(ref p->MaxReading);
    }
}

internal static unsafe partial class NativeModule
{
    internal static OcaImpedanceSensorConstructionParameters* ConstructImpedanceSensorParameters(OcaImpedanceSensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaImpedanceSensorConstructionParameters.Kind); }
    internal static OcaImpedanceSensorConstructionParameters* ConstructImpedanceSensorParameters(OcaImpedanceSensorConstructionParameters* p, OcaImpedanceSensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// Reads go through CpField.Get instead of returning the pointer field directly.
    /// </summary>
    internal static OcaImpedance* GetImpedanceSensorMinReading(OcaImpedanceSensorConstructionParameters* p) { return CpField.Get(p->MinReading); }
    /// <summary>
    /// CpField.Set takes the field by ref, so it can replace the stored pointer rather than write
    /// into the record it points at.
    /// </summary>
    internal static void SetImpedanceSensorMinReading(OcaImpedanceSensorConstructionParameters* p, OcaImpedance* value) { CpField.Set(ref p->MinReading, value); }
    internal static OcaImpedance* GetImpedanceSensorMaxReading(OcaImpedanceSensorConstructionParameters* p) { return CpField.Get(p->MaxReading); }
    internal static void SetImpedanceSensorMaxReading(OcaImpedanceSensorConstructionParameters* p, OcaImpedance* value) { CpField.Set(ref p->MaxReading, value); }
}

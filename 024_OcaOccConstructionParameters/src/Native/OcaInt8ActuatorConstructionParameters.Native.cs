/// <summary>
/// Describes construction parameters for an actuator with signed 8-bit setting limits, laid out as
/// the basic actuator parameters followed by MinSetting and MaxSetting. The static Kind registers
/// Visit, which walks the base fields first and then the two limits. ctor initialises a block with
/// that Kind, ctor_51 copies one from a source, and the get/set pairs read and write the limits
/// directly.
/// </summary>
internal unsafe struct OcaInt8ActuatorConstructionParameters
{
    internal OcaBasicActuatorConstructionParameters Base;
    internal sbyte MinSetting;
    internal sbyte MaxSetting;
    internal static readonly CpKind Kind = CpKind.Add<OcaInt8ActuatorConstructionParameters>(Visit);

    internal static void Visit(OcaInt8ActuatorConstructionParameters* p, CpFields f)
    {
        OcaBasicActuatorConstructionParameters.Visit(&p->Base, f);
        f.I8(ref p->MinSetting);
        f.I8(ref p->MaxSetting);
    }

    internal static OcaInt8ActuatorConstructionParameters* ctor(OcaInt8ActuatorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, Kind); }
    internal static OcaInt8ActuatorConstructionParameters* ctor_51(OcaInt8ActuatorConstructionParameters* p, OcaInt8ActuatorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static sbyte GetMinSetting(OcaInt8ActuatorConstructionParameters* p) { return p->MinSetting; }
    internal static void SetMinSetting(OcaInt8ActuatorConstructionParameters* p, sbyte value) { p->MinSetting = value; }
    internal static sbyte GetMaxSetting(OcaInt8ActuatorConstructionParameters* p) { return p->MaxSetting; }
    internal static void SetMaxSetting(OcaInt8ActuatorConstructionParameters* p, sbyte value) { p->MaxSetting = value; }
}

/// <summary>
/// Holds construction parameters for a 32-bit integer actuator: the basic-actuator base plus int
/// MinSetting and MaxSetting. Kind, Visit, the ctor pair and the accessors all sit on the struct.
/// </summary>
internal unsafe struct OcaInt32ActuatorConstructionParameters
{
    internal OcaBasicActuatorConstructionParameters Base;
    internal int MinSetting;
    internal int MaxSetting;
    internal static readonly CpKind Kind = CpKind.Add<OcaInt32ActuatorConstructionParameters>(Visit);

    internal static void Visit(OcaInt32ActuatorConstructionParameters* p, CpFields f)
    {
        // The base is visited before the two bounds, which go through I32.
        OcaBasicActuatorConstructionParameters.Visit(&p->Base, f);
        f.I32(ref p->MinSetting);
        f.I32(ref p->MaxSetting);
    }

    /// <summary>
    /// Initialises with this type's Kind; ctor_55 copies from source through Copy.
    /// </summary>
    internal static OcaInt32ActuatorConstructionParameters* ctor(OcaInt32ActuatorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, Kind); }
    internal static OcaInt32ActuatorConstructionParameters* ctor_55(OcaInt32ActuatorConstructionParameters* p, OcaInt32ActuatorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// Plain accessors with no check that MinSetting does not exceed MaxSetting.
    /// </summary>
    internal static int GetMinSetting(OcaInt32ActuatorConstructionParameters* p) { return p->MinSetting; }
    internal static void SetMinSetting(OcaInt32ActuatorConstructionParameters* p, int value) { p->MinSetting = value; }
    internal static int GetMaxSetting(OcaInt32ActuatorConstructionParameters* p) { return p->MaxSetting; }
    internal static void SetMaxSetting(OcaInt32ActuatorConstructionParameters* p, int value) { p->MaxSetting = value; }
}

/// <summary>
/// Holds construction parameters for a 16-bit integer actuator: the basic-actuator base followed by
/// short MinSetting and MaxSetting. The struct carries its own Kind, Visit, ctor, copy overload and
/// accessors.
/// </summary>
internal unsafe struct OcaInt16ActuatorConstructionParameters
{
    internal OcaBasicActuatorConstructionParameters Base;
    internal short MinSetting;
    internal short MaxSetting;
    internal static readonly CpKind Kind = CpKind.Add<OcaInt16ActuatorConstructionParameters>(Visit);

    internal static void Visit(OcaInt16ActuatorConstructionParameters* p, CpFields f)
    {
        OcaBasicActuatorConstructionParameters.Visit(&p->Base, f);
        // The short fields limit each bound to -32768 through 32767.
        f.I16(ref p->MinSetting);
        f.I16(ref p->MaxSetting);
    }

    /// <summary>
    /// Initialises through Init with this type's Kind; ctor_53 copies from source.
    /// </summary>
    internal static OcaInt16ActuatorConstructionParameters* ctor(OcaInt16ActuatorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, Kind); }
    internal static OcaInt16ActuatorConstructionParameters* ctor_53(OcaInt16ActuatorConstructionParameters* p, OcaInt16ActuatorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// Unchecked accessors, so the bounds can be left inverted.
    /// </summary>
    internal static short GetMinSetting(OcaInt16ActuatorConstructionParameters* p) { return p->MinSetting; }
    internal static void SetMinSetting(OcaInt16ActuatorConstructionParameters* p, short value) { p->MinSetting = value; }
    internal static short GetMaxSetting(OcaInt16ActuatorConstructionParameters* p) { return p->MaxSetting; }
    internal static void SetMaxSetting(OcaInt16ActuatorConstructionParameters* p, short value) { p->MaxSetting = value; }
}

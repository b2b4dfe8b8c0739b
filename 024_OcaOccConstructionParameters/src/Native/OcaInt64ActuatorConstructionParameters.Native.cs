/// <summary>
/// Holds construction parameters for a 64-bit integer actuator: the basic-actuator base plus long
/// MinSetting and MaxSetting. The struct carries its own Kind, Visit, ctor, copy overload and
/// accessors.
/// </summary>
internal unsafe struct OcaInt64ActuatorConstructionParameters
{
    internal OcaBasicActuatorConstructionParameters Base;
    internal long MinSetting;
    internal long MaxSetting;
    internal static readonly CpKind Kind = CpKind.Add<OcaInt64ActuatorConstructionParameters>(Visit);

    internal static void Visit(OcaInt64ActuatorConstructionParameters* p, CpFields f)
    {
        // The base is visited first, then both bounds through I64.
        OcaBasicActuatorConstructionParameters.Visit(&p->Base, f);
        f.I64(ref p->MinSetting);
        f.I64(ref p->MaxSetting);
    }

    /// <summary>
    /// Initialises with this type's Kind; ctor_57 copies from source.
    /// </summary>
    internal static OcaInt64ActuatorConstructionParameters* ctor(OcaInt64ActuatorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, Kind); }
    internal static OcaInt64ActuatorConstructionParameters* ctor_57(OcaInt64ActuatorConstructionParameters* p, OcaInt64ActuatorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// Unchecked accessors working on the fields in place.
    /// </summary>
    internal static long GetMinSetting(OcaInt64ActuatorConstructionParameters* p) { return p->MinSetting; }
    internal static void SetMinSetting(OcaInt64ActuatorConstructionParameters* p, long value) { p->MinSetting = value; }
    internal static long GetMaxSetting(OcaInt64ActuatorConstructionParameters* p) { return p->MaxSetting; }
    internal static void SetMaxSetting(OcaInt64ActuatorConstructionParameters* p, long value) { p->MaxSetting = value; }
}

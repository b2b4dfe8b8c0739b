/// <summary>
/// Native block of 8-bit actuator construction parameters: the basic actuator block, then a byte
/// minimum and maximum setting, visited in that order. The constructors do the Init or Copy work.
/// </summary>
internal unsafe struct OcaUint8ActuatorConstructionParameters
{
    internal OcaBasicActuatorConstructionParameters Base;
    internal byte MinSetting;
    internal byte MaxSetting;
    internal static readonly CpKind Kind = CpKind.Add<OcaUint8ActuatorConstructionParameters>(Visit);

    internal static void Visit(OcaUint8ActuatorConstructionParameters* p, CpFields f)
    {
        OcaBasicActuatorConstructionParameters.Visit(&p->Base, f);
        f.U8(ref p->MinSetting);
        f.U8(ref p->MaxSetting);
    }

    /// <summary>
    /// Only new() runs this; a default(...) value skips Init.
    /// </summary>
    public OcaUint8ActuatorConstructionParameters()
    {
        OcaUint8ActuatorConstructionParameters v = default;
        OcaRootConstructionParameters.Init(&v, Kind);
        this = v;
    }

    internal OcaUint8ActuatorConstructionParameters(OcaUint8ActuatorConstructionParameters* source)
    {
        OcaUint8ActuatorConstructionParameters v = default;
        OcaRootConstructionParameters.Copy(&v, source);
        this = v;
    }
}

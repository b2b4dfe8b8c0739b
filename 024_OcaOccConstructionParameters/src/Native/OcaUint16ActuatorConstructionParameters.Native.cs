/// <summary>
/// Native block of 16-bit actuator construction parameters: the basic actuator block, then an
/// unsigned minimum and maximum setting, visited in that order. Its own constructors prepare or
/// copy the block instead of separate functions.
/// </summary>
internal unsafe struct OcaUint16ActuatorConstructionParameters
{
    internal OcaBasicActuatorConstructionParameters Base;
    internal ushort MinSetting;
    internal ushort MaxSetting;
    internal static readonly CpKind Kind = CpKind.Add<OcaUint16ActuatorConstructionParameters>(Visit);

    internal static void Visit(OcaUint16ActuatorConstructionParameters* p, CpFields f)
    {
        OcaBasicActuatorConstructionParameters.Visit(&p->Base, f);
        f.U16(ref p->MinSetting);
        f.U16(ref p->MaxSetting);
    }

    /// <summary>
    /// This runs on new() but not on default(...), so a default value never goes through Init.
    /// </summary>
    public OcaUint16ActuatorConstructionParameters()
    {
        OcaUint16ActuatorConstructionParameters v = default;
        OcaRootConstructionParameters.Init(&v, Kind);
        this = v;
    }

    internal OcaUint16ActuatorConstructionParameters(OcaUint16ActuatorConstructionParameters* source)
    {
        OcaUint16ActuatorConstructionParameters v = default;
        OcaRootConstructionParameters.Copy(&v, source);
        this = v;
    }
}

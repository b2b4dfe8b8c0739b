/// <summary>
/// Native block of 32-bit actuator construction parameters: the basic actuator block, then an
/// unsigned minimum and maximum setting, visited in that order. The constructors call Init or Copy
/// themselves.
/// </summary>
internal unsafe struct OcaUint32ActuatorConstructionParameters
{
    internal OcaBasicActuatorConstructionParameters Base;
    internal uint MinSetting;
    internal uint MaxSetting;
    internal static readonly CpKind Kind = CpKind.Add<OcaUint32ActuatorConstructionParameters>(Visit);

    internal static void Visit(OcaUint32ActuatorConstructionParameters* p, CpFields f)
    {
        OcaBasicActuatorConstructionParameters.Visit(&p->Base, f);
        f.U32(ref p->MinSetting);
        f.U32(ref p->MaxSetting);
    }

    /// <summary>
    /// Init and Copy take a pointer, so the work is done on a local whose address can be taken, and
    /// the result is then copied into this.
    /// </summary>
    public OcaUint32ActuatorConstructionParameters()
    {
        OcaUint32ActuatorConstructionParameters v = default;
        OcaRootConstructionParameters.Init(&v, Kind);
        this = v;
    }

    internal OcaUint32ActuatorConstructionParameters(OcaUint32ActuatorConstructionParameters* source)
    {
        OcaUint32ActuatorConstructionParameters v = default;
        OcaRootConstructionParameters.Copy(&v, source);
        this = v;
    }
}

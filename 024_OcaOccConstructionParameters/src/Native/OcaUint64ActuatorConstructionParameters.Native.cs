/// <summary>
/// Native block of 64-bit actuator construction parameters: the basic actuator block, then an
/// unsigned minimum and maximum setting, visited in that order. The constructors prepare or copy
/// the block directly.
/// </summary>
internal unsafe struct OcaUint64ActuatorConstructionParameters
{
    internal OcaBasicActuatorConstructionParameters Base;
    internal ulong MinSetting;
    internal ulong MaxSetting;
    internal static readonly CpKind Kind = CpKind.Add<OcaUint64ActuatorConstructionParameters>(Visit);

    internal static void Visit(OcaUint64ActuatorConstructionParameters* p, CpFields f)
    {
        OcaBasicActuatorConstructionParameters.Visit(&p->Base, f);
        f.U64(ref p->MinSetting);
        f.U64(ref p->MaxSetting);
    }

    public OcaUint64ActuatorConstructionParameters()
    {
        OcaUint64ActuatorConstructionParameters v = default;
        OcaRootConstructionParameters.Init(&v, Kind);
        this = v;
    }

    /// <summary>
    /// This copies the block at source into a stack local with Copy and then assigns it to this;
    /// source must point to a valid block.
    /// </summary>
    internal OcaUint64ActuatorConstructionParameters(OcaUint64ActuatorConstructionParameters* source)
    {
        OcaUint64ActuatorConstructionParameters v = default;
        OcaRootConstructionParameters.Copy(&v, source);
        this = v;
    }
}

/// <summary>
/// Holds construction parameters for a mute actuator, which adds no fields to the actuator
/// parameters; Visit only walks the base, and ctor and ctor_46 initialise a block with Kind or copy
/// one from a source.
/// </summary>
internal unsafe struct OcaMuteConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;
    internal static readonly CpKind Kind = CpKind.Add<OcaMuteConstructionParameters>(Visit);

    internal static void Visit(OcaMuteConstructionParameters* p, CpFields f)
    {
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
    }

    internal static OcaMuteConstructionParameters* ctor(OcaMuteConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, Kind); }
    internal static OcaMuteConstructionParameters* ctor_46(OcaMuteConstructionParameters* p, OcaMuteConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
}

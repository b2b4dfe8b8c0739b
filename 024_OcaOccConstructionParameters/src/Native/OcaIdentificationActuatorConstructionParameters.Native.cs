/// <summary>
/// Holds identification-actuator construction parameters, which add no fields to the basic-actuator
/// base. Visit forwards to the base, and ctor and ctor_47 initialise or copy through the root
/// helpers.
/// </summary>
internal unsafe struct OcaIdentificationActuatorConstructionParameters
{
    internal OcaBasicActuatorConstructionParameters Base;
    internal static readonly CpKind Kind = CpKind.Add<OcaIdentificationActuatorConstructionParameters>(Visit);

    internal static void Visit(OcaIdentificationActuatorConstructionParameters* p, CpFields f)
    {
        // With no fields of its own, visiting this type is the same as visiting its base.
        OcaBasicActuatorConstructionParameters.Visit(&p->Base, f);
    }

    /// <summary>
    /// Still registers its own Kind, so Init gets this type's Kind rather than the base's.
    /// </summary>
    internal static OcaIdentificationActuatorConstructionParameters* ctor(OcaIdentificationActuatorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, Kind); }
    internal static OcaIdentificationActuatorConstructionParameters* ctor_47(OcaIdentificationActuatorConstructionParameters* p, OcaIdentificationActuatorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
}

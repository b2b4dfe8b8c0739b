/// <summary>
/// Native signal input parameters add no fields to the actuator base, so the registered kind visits
/// only the base. The constructors and conversion follow the shared pattern: initialise, deep copy,
/// then move to the heap.
/// </summary>
internal unsafe struct OcaSignalInputConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;
    internal static readonly CpKind Kind = CpKind.Add<OcaSignalInputConstructionParameters>(Visit);

    internal static void Visit(OcaSignalInputConstructionParameters* p, CpFields f)
    {
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
    }

    public OcaSignalInputConstructionParameters()
    {
        OcaSignalInputConstructionParameters v = default;
        OcaRootConstructionParameters.Init(&v, Kind);
        this = v;
    }

    /// <summary>
    /// The copy reads source's OCP.1 encoding back in, so no object field is shared with source.
    /// </summary>
    internal OcaSignalInputConstructionParameters(OcaSignalInputConstructionParameters* source)
    {
        OcaSignalInputConstructionParameters v = default;
        OcaRootConstructionParameters.Copy(&v, source);
        this = v;
    }

    /// <summary>operator new: moves the value into a heap block.</summary>
    public static explicit operator OcaRootConstructionParameters*(OcaSignalInputConstructionParameters value) { return (OcaRootConstructionParameters*)OcaRootConstructionParameters.Place(value); }
}

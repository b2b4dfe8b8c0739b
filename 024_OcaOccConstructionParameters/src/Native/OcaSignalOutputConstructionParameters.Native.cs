/// <summary>
/// Native signal output parameters carry only the actuator base. The kind, registered when the type
/// initialises, visits that base, and the constructors and conversion build a default, copied or
/// heap-placed value.
/// </summary>
internal unsafe struct OcaSignalOutputConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;
    internal static readonly CpKind Kind = CpKind.Add<OcaSignalOutputConstructionParameters>(Visit);

    internal static void Visit(OcaSignalOutputConstructionParameters* p, CpFields f)
    {
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
    }

    /// <summary>
    /// Init's visit has no reader, so scalar fields stay zero while base object fields get their
    /// empty models.
    /// </summary>
    public OcaSignalOutputConstructionParameters()
    {
        OcaSignalOutputConstructionParameters v = default;
        OcaRootConstructionParameters.Init(&v, Kind);
        this = v;
    }

    internal OcaSignalOutputConstructionParameters(OcaSignalOutputConstructionParameters* source)
    {
        OcaSignalOutputConstructionParameters v = default;
        OcaRootConstructionParameters.Copy(&v, source);
        this = v;
    }

    /// <summary>operator new: moves the value into a heap block.</summary>
    public static explicit operator OcaRootConstructionParameters*(OcaSignalOutputConstructionParameters value) { return (OcaRootConstructionParameters*)OcaRootConstructionParameters.Place(value); }
}

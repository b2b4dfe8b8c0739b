/// <summary>
/// Summing point parameters have only the actuator base, so the registered visit delegates to it.
/// The constructors and conversion produce a default, deep-copied or heap-placed value.
/// </summary>
internal unsafe struct OcaSummingPointConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;
    internal static readonly CpKind Kind = CpKind.Add<OcaSummingPointConstructionParameters>(Visit);

    internal static void Visit(OcaSummingPointConstructionParameters* p, CpFields f)
    {
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
    }

    public OcaSummingPointConstructionParameters()
    {
        OcaSummingPointConstructionParameters v = default;
        OcaRootConstructionParameters.Init(&v, Kind);
        this = v;
    }

    /// <summary>
    /// Encodes source and decodes into the local, giving the new value its own kind handle and
    /// object blocks.
    /// </summary>
    internal OcaSummingPointConstructionParameters(OcaSummingPointConstructionParameters* source)
    {
        OcaSummingPointConstructionParameters v = default;
        OcaRootConstructionParameters.Copy(&v, source);
        this = v;
    }

    /// <summary>operator new: moves the value into a heap block.</summary>
    public static explicit operator OcaRootConstructionParameters*(OcaSummingPointConstructionParameters value) { return (OcaRootConstructionParameters*)OcaRootConstructionParameters.Place(value); }
}

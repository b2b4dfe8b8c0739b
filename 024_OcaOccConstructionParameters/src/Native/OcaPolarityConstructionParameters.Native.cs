/// <summary>
/// Native polarity parameters add no fields to the actuator base, so the registered kind's visit
/// walks only the base fields; the constructors build a default or deep-copied value, and the
/// explicit conversion moves a finished value, with its kind handle and object fields, into a heap
/// block.
/// </summary>
internal unsafe struct OcaPolarityConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;
    internal static readonly CpKind Kind = CpKind.Add<OcaPolarityConstructionParameters>(Visit);

    internal static void Visit(OcaPolarityConstructionParameters* p, CpFields f)
    {
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
    }

    public OcaPolarityConstructionParameters()
    {
        OcaPolarityConstructionParameters v = default;
        OcaRootConstructionParameters.Init(&v, Kind);
        this = v;
    }

    internal OcaPolarityConstructionParameters(OcaPolarityConstructionParameters* source)
    {
        OcaPolarityConstructionParameters v = default;
        OcaRootConstructionParameters.Copy(&v, source);
        this = v;
    }

    /// <summary>operator new: moves the value into a heap block.</summary>
    public static explicit operator OcaRootConstructionParameters*(OcaPolarityConstructionParameters value) { return (OcaRootConstructionParameters*)OcaRootConstructionParameters.Place(value); }
}

/// <summary>
/// Holds native string actuator parameters: the basic actuator base plus a maximum length, encoded
/// as an unsigned 16-bit value after the base fields. It has the shared constructors, a heap
/// conversion, and a get and set pair for the length.
/// </summary>
internal unsafe struct OcaStringActuatorConstructionParameters
{
    internal OcaBasicActuatorConstructionParameters Base;
    internal ushort maxLength;
    internal static readonly CpKind Kind = CpKind.Add<OcaStringActuatorConstructionParameters>(Visit);

    internal static void Visit(OcaStringActuatorConstructionParameters* p, CpFields f)
    {
        OcaBasicActuatorConstructionParameters.Visit(&p->Base, f);
        f.U16(ref p->maxLength);
    }

    public OcaStringActuatorConstructionParameters()
    {
        OcaStringActuatorConstructionParameters v = default;
        OcaRootConstructionParameters.Init(&v, Kind);
        this = v;
    }

    internal OcaStringActuatorConstructionParameters(OcaStringActuatorConstructionParameters* source)
    {
        OcaStringActuatorConstructionParameters v = default;
        OcaRootConstructionParameters.Copy(&v, source);
        this = v;
    }

    /// <summary>operator new: moves the value into a heap block.</summary>
    public static explicit operator OcaRootConstructionParameters*(OcaStringActuatorConstructionParameters value) { return (OcaRootConstructionParameters*)OcaRootConstructionParameters.Place(value); }
    /// <summary>
    /// Plain field access. The length is limited to 0 through 65535 by its ushort type and by
    /// nothing else.
    /// </summary>
    internal ushort MaxLength() { return maxLength; }
    internal void MaxLength(ushort value) { maxLength = value; }
}

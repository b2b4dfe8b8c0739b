/// <summary>
/// Bitstring actuator parameters add a 16-bit MaxLength to basic actuator parameters; Module1
/// constructs, copies and accesses them through native pointers.
/// </summary>
internal unsafe struct OcaBitstringActuatorConstructionParameters
{
    internal OcaBasicActuatorConstructionParameters Base;
    /// <summary>
    /// Unsigned 16-bit, so it holds 0 to 65535.
    /// </summary>
    internal ushort MaxLength;
    internal static readonly CpKind Kind = CpKind.Add<OcaBitstringActuatorConstructionParameters>(Visit);

    internal static void Visit(OcaBitstringActuatorConstructionParameters* p, CpFields f)
    {
        OcaBasicActuatorConstructionParameters.Visit(&p->Base, f);
        f.U16(ref p->MaxLength);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Initializes storage the caller supplies as this kind and returns Init's result; the overload
    /// below instead fills p from source.
    /// </summary>
    internal static OcaBitstringActuatorConstructionParameters* drb(OcaBitstringActuatorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaBitstringActuatorConstructionParameters.Kind); }
    internal static OcaBitstringActuatorConstructionParameters* drb(OcaBitstringActuatorConstructionParameters* p, OcaBitstringActuatorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static ushort drd(OcaBitstringActuatorConstructionParameters* p) { return p->MaxLength; }
    internal static void dre(OcaBitstringActuatorConstructionParameters* p, ushort value) { p->MaxLength = value; }
}

/// <summary>
/// Bitstring sensor parameters add a 16-bit bit count, NrBits, to basic sensor parameters, and
/// Module1 functions construct, copy, read and write them through native pointers.
/// </summary>
internal unsafe struct OcaBitstringSensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    internal ushort NrBits;
    internal static readonly CpKind Kind = CpKind.Add<OcaBitstringSensorConstructionParameters>(Visit);

    internal static void Visit(OcaBitstringSensorConstructionParameters* p, CpFields f)
    {
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
        // NrBits is visited last, after all basic sensor fields.
        f.U16(ref p->NrBits);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Both overloads work on storage the caller supplies: the first runs Init with this kind, and
    /// the second copies source into p.
    /// </summary>
    internal static OcaBitstringSensorConstructionParameters* eev(OcaBitstringSensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaBitstringSensorConstructionParameters.Kind); }
    internal static OcaBitstringSensorConstructionParameters* eev(OcaBitstringSensorConstructionParameters* p, OcaBitstringSensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static ushort eex(OcaBitstringSensorConstructionParameters* p) { return p->NrBits; }
    internal static void eey(OcaBitstringSensorConstructionParameters* p, ushort value) { p->NrBits = value; }
}

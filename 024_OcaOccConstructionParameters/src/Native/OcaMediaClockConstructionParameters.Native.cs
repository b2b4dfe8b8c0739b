/// <summary>
/// Holds construction parameters for a media clock agent with a clock type enum, a 16-bit domain
/// identifier and a pointer to a list of supported rates. Visit, registered through Kind, walks the
/// base, then the enum, the domain and the list. NativeMethods initialises or copies a block and
/// reads or writes type and domain in place.
/// </summary>
internal unsafe struct OcaMediaClockConstructionParameters
{
    internal OcaAgentConstructionParameters Base;
    internal OcaMediaClockType Type;
    internal ushort DomainID;
    internal OcaMediaClockRateList* RatesSupported;
    internal static readonly CpKind Kind = CpKind.Add<OcaMediaClockConstructionParameters>(Visit);

    internal static void Visit(OcaMediaClockConstructionParameters* p, CpFields f)
    {
        OcaAgentConstructionParameters.Visit(&p->Base, f);
        f.Enum(ref p->Type);
        f.U16(ref p->DomainID);
        // The list's entries are handled as OcaMediaClockRateModel values through
        // OcaMediaClockRateList.Io.
        f.List<OcaMediaClockRateList, OcaMediaClockRateModel>(ref p->RatesSupported, OcaMediaClockRateList.Io);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaMediaClockConstructionParameters* ConstructMediaClockConstructionParameters(OcaMediaClockConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaMediaClockConstructionParameters.Kind); }
    internal static OcaMediaClockConstructionParameters* ConstructMediaClockConstructionParameters(OcaMediaClockConstructionParameters* p, OcaMediaClockConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static OcaMediaClockType GetMediaClockType(OcaMediaClockConstructionParameters* p) { return p->Type; }
    internal static void SetMediaClockType(OcaMediaClockConstructionParameters* p, OcaMediaClockType value) { p->Type = value; }
    internal static ushort GetMediaClockDomainID(OcaMediaClockConstructionParameters* p) { return p->DomainID; }
    internal static void SetMediaClockDomainID(OcaMediaClockConstructionParameters* p, ushort value) { p->DomainID = value; }
    /// <summary>
    /// The list pointer is returned as stored, with no copy made here.
    /// </summary>
    internal static OcaMediaClockRateList* GetMediaClockRatesSupported(OcaMediaClockConstructionParameters* p) { return p->RatesSupported; }
}

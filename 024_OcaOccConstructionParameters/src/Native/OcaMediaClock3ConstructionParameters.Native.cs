/// <summary>
/// Holds construction parameters for a media clock agent. Its fields are an availability enum, a
/// time source object number, a 64-bit offset, a pointer to the current rate record and a pointer
/// to a map of supported rates. Visit, registered through Kind, walks the base and then these
/// fields in that order, using Rec for the single rate and List with the map's Io for the supported
/// rates. NativeMethods exposes construct, copy and per-field accessors.
/// </summary>
internal unsafe struct OcaMediaClock3ConstructionParameters
{
    internal OcaAgentConstructionParameters Base;
    internal OcaMediaClockAvailability Availability;
    internal uint TimeSourceONo;
    /// <summary>
    /// Offset is an unsigned 64-bit value, so it cannot hold a negative offset.
    /// </summary>
    internal ulong Offset;
    internal OcaMediaClockRate* CurrentRate;
    internal OcaMediaClockRateMap* SupportedRates;
    internal static readonly CpKind Kind = CpKind.Add<OcaMediaClock3ConstructionParameters>(Visit);

    internal static void Visit(OcaMediaClock3ConstructionParameters* p, CpFields f)
    {
        OcaAgentConstructionParameters.Visit(&p->Base, f);
        f.Enum(ref p->Availability);
        f.U32(ref p->TimeSourceONo);
        f.U64(ref p->Offset);
        f.Rec<OcaMediaClockRate, OcaMediaClockRateModel>(ref p->CurrentRate);
        // Each map entry is handled as a key/value pair of a uint key and an array of rate models,
        // converted through OcaMediaClockRateMap.Io.
        f.List<OcaMediaClockRateMap, System.Collections.Generic.KeyValuePair<uint, OcaMediaClockRateModel[]>>(ref p->SupportedRates, OcaMediaClockRateMap.Io);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaMediaClock3ConstructionParameters* ConstructMediaClock3ConstructionParameters(OcaMediaClock3ConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaMediaClock3ConstructionParameters.Kind); }
    internal static OcaMediaClock3ConstructionParameters* ConstructMediaClock3ConstructionParameters(OcaMediaClock3ConstructionParameters* p, OcaMediaClock3ConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static OcaMediaClockAvailability GetMediaClock3Availability(OcaMediaClock3ConstructionParameters* p) { return p->Availability; }
    internal static void SetMediaClock3Availability(OcaMediaClock3ConstructionParameters* p, OcaMediaClockAvailability value) { p->Availability = value; }
    internal static uint GetMediaClock3TimeSourceONo(OcaMediaClock3ConstructionParameters* p) { return p->TimeSourceONo; }
    internal static void SetMediaClock3TimeSourceONo(OcaMediaClock3ConstructionParameters* p, uint value) { p->TimeSourceONo = value; }
    internal static ulong GetMediaClock3Offset(OcaMediaClock3ConstructionParameters* p) { return p->Offset; }
    internal static void SetMediaClock3Offset(OcaMediaClock3ConstructionParameters* p, ulong value) { p->Offset = value; }
    internal static OcaMediaClockRate* GetMediaClock3CurrentRate(OcaMediaClock3ConstructionParameters* p) { return CpField.Get(p->CurrentRate); }
    internal static void SetMediaClock3CurrentRate(OcaMediaClock3ConstructionParameters* p, OcaMediaClockRate* value) { CpField.Set(ref p->CurrentRate, value); }
    /// <summary>
    /// The map pointer is handed back as stored, without going through CpField.Get as the current
    /// rate record does.
    /// </summary>
    internal static OcaMediaClockRateMap* GetMediaClock3SupportedRates(OcaMediaClock3ConstructionParameters* p) { return p->SupportedRates; }
}

/// <summary>
/// Holds native stream connector parameters: the agent base, the owning network number, an embedded
/// advertised ID record, a source-or-sink enum and a pin count. The registered visit keeps that
/// order. NativeModule builds, copies and reads them.
/// </summary>
internal unsafe struct OcaStreamConnectorConstructionParameters
{
    internal OcaAgentConstructionParameters Base;
    internal uint OwnerNetwork;
    internal Oca.Occ.DataTypes.Network.Media.OcaStreamConnectorID.__Internal m_IDAdvertised;
    internal Oca.Occ.DataTypes.Network.Media.OcaStreamConnectorID.__Internal IDAdvertised
    {
        // Pins the embedded slot and attaches the model held by value, so the record is shared
        // rather than re-encoded.
        set { fixed (Oca.Occ.DataTypes.Network.Media.OcaStreamConnectorID.__Internal* f = &m_IDAdvertised) { NativeHeap.Attach(f, NativeHeap.Get(&value)); } }
    }
    internal OcaNetworkMediaSourceOrSink SourceOrSink;
    internal ushort PinCount;
    internal static readonly CpKind Kind = CpKind.Add<OcaStreamConnectorConstructionParameters>(Visit);

    internal static void Visit(OcaStreamConnectorConstructionParameters* p, CpFields f)
    {
        OcaAgentConstructionParameters.Visit(&p->Base, f);
        f.U32(ref p->OwnerNetwork);
        f.RecIn<OcaStreamIDModel>(&p->m_IDAdvertised);
        // Encoded with the enum's default width of one byte.
        f.Enum(ref p->SourceOrSink);
        f.U16(ref p->PinCount);
    }
}

internal static unsafe partial class NativeModule
{
    internal static OcaStreamConnectorConstructionParameters* ConstructStreamConnectorParameters(OcaStreamConnectorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaStreamConnectorConstructionParameters.Kind); }
    internal static OcaStreamConnectorConstructionParameters* ConstructStreamConnectorParameters(OcaStreamConnectorConstructionParameters* p, OcaStreamConnectorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// Returns a new block holding the same record model, separate from the embedded slot.
    /// </summary>
    internal static Oca.Occ.DataTypes.Network.Media.OcaStreamConnectorID.__Internal* GetStreamConnectorIDAdvertised(OcaStreamConnectorConstructionParameters* p) { return CpField.Get(&p->m_IDAdvertised); }
}

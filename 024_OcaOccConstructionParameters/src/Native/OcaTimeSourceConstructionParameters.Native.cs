/// <summary>
/// Native block of time source construction parameters. It holds the agent block, then
/// availability, protocol, an SDP-string record pointer, reference type, a string pointer for the
/// reference ID and sync status. Visit walks them in that order: enums through Enum, the record
/// through Rec with its model type, and the ID through Str. The Module1 functions prepare or copy a
/// block and get or set each field. The enum getters cast to the managed Clocking enums, while the
/// setters store the native value as given.
/// </summary>
internal unsafe struct OcaTimeSourceConstructionParameters
{
    internal OcaAgentConstructionParameters Base;
    internal OcaTimeSourceAvailability Availability;
    internal OcaTimeProtocol Protocol;
    /// <summary>
    /// Because they are pointers, Parameters and ReferenceID are read and replaced only through
    /// CpField.Get and CpField.Set in dqb, dqc, dqf and dqg, not by plain assignment like the enum
    /// fields.
    /// </summary>
    internal OcaSDPString* Parameters;
    internal OcaTimeReferenceType ReferenceType;
    internal OcaString* ReferenceID;
    internal OcaTimeSourceSyncStatus SyncStatus;
    internal static readonly CpKind Kind = CpKind.Add<OcaTimeSourceConstructionParameters>(Visit);

    internal static void Visit(OcaTimeSourceConstructionParameters* p, CpFields f)
    {
        OcaAgentConstructionParameters.Visit(&p->Base, f);
        f.Enum(ref p->Availability);
        f.Enum(ref p->Protocol);
        f.Rec<OcaSDPString, OcaSDPStringModel>(ref p->Parameters);
        f.Enum(ref p->ReferenceType);
        f.Str(ref p->ReferenceID);
        f.Enum(ref p->SyncStatus);
    }
}

internal unsafe partial class Module1
{
    internal static OcaTimeSourceConstructionParameters* dpv(OcaTimeSourceConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaTimeSourceConstructionParameters.Kind); }
    /// <summary>
    /// This overload copies source into p through Copy instead of preparing it with Kind.
    /// </summary>
    internal static OcaTimeSourceConstructionParameters* dpv(OcaTimeSourceConstructionParameters* p, OcaTimeSourceConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// An enum cast keeps the underlying number, so a value with no named member passes through
    /// unchanged.
    /// </summary>
    internal static Oca.Occ.DataTypes.Clocking.OcaTimeSourceAvailability dpx(OcaTimeSourceConstructionParameters* p) { return (Oca.Occ.DataTypes.Clocking.OcaTimeSourceAvailability)p->Availability; }
    internal static void dpy(OcaTimeSourceConstructionParameters* p, OcaTimeSourceAvailability value) { p->Availability = value; }
    internal static Oca.Occ.DataTypes.Clocking.OcaTimeProtocol dpz(OcaTimeSourceConstructionParameters* p) { return (Oca.Occ.DataTypes.Clocking.OcaTimeProtocol)p->Protocol; }
    internal static void dqa(OcaTimeSourceConstructionParameters* p, OcaTimeProtocol value) { p->Protocol = value; }
    internal static OcaSDPString* dqb(OcaTimeSourceConstructionParameters* p) { return CpField.Get(p->Parameters); }
    internal static void dqc(OcaTimeSourceConstructionParameters* p, OcaSDPString* value) { CpField.Set(ref p->Parameters, value); }
    internal static Oca.Occ.DataTypes.Clocking.OcaTimeReferenceType dqd(OcaTimeSourceConstructionParameters* p) { return (Oca.Occ.DataTypes.Clocking.OcaTimeReferenceType)p->ReferenceType; }
    internal static void dqe(OcaTimeSourceConstructionParameters* p, OcaTimeReferenceType value) { p->ReferenceType = value; }
    internal static OcaString* dqf(OcaTimeSourceConstructionParameters* p) { return CpField.Get(p->ReferenceID); }
    internal static void dqg(OcaTimeSourceConstructionParameters* p, OcaString* value) { CpField.Set(ref p->ReferenceID, value); }
    internal static Oca.Occ.DataTypes.Clocking.OcaTimeSourceSyncStatus dqh(OcaTimeSourceConstructionParameters* p) { return (Oca.Occ.DataTypes.Clocking.OcaTimeSourceSyncStatus)p->SyncStatus; }
    internal static void dqi(OcaTimeSourceConstructionParameters* p, OcaTimeSourceSyncStatus value) { p->SyncStatus = value; }
}

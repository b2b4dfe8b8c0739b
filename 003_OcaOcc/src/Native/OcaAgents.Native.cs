/*
 * Backs OCA agent objects with managed models and gives them flat, native-style functions that
 * edit their properties. The handle structs carry only a Model pointer. The Module1 functions take
 * a handle, a class name and a property name, and most of them encode one value, pass it to P and
 * narrow the result to a status byte. The delete and enrollment functions first read the current
 * encoded list and decode it, then drop or add entries and write the list back; they return
 * ParameterError when the requested entry is missing. The public OcaNetwork constructor checks its
 * arguments and calls OcaNetworkConstruct, which builds an OcaNetworkModel and hosts it in the
 * director.
 */
using System;
using System.Collections.Generic;
using static OcaSetters;

/// <summary>
/// One opaque handle per agent class; each holds only an IntPtr named Model, and the Module1
/// functions below take pointers to these handles to name the object they act on.
/// </summary>
internal struct OcaGrouper { internal IntPtr Model; }
internal struct OcaLibraryBase { internal IntPtr Model; }
internal struct OcaMediaClock { internal IntPtr Model; }
internal struct OcaMediaClock3 { internal IntPtr Model; }
internal struct OcaNetwork { internal IntPtr Model; }
internal struct OcaNetworkIxlato { internal IntPtr Model; }
internal struct OcaNumericObserver { internal IntPtr Model; }
internal struct OcaNumericObserverList { internal IntPtr Model; }
internal struct OcaPhysicalPosition { internal IntPtr Model; }
internal struct OcaPowerSupply { internal IntPtr Model; }
internal struct OcaRamper { internal IntPtr Model; }
internal struct OcaStreamConnector { internal IntPtr Model; }
internal struct OcaStreamConnectorIxlato { internal IntPtr Model; }
internal struct OcaStreamNetwork { internal IntPtr Model; }
internal struct OcaStreamNetworkIxlato { internal IntPtr Model; }
internal struct OcaTimeSource { internal IntPtr Model; }

/// <summary>OcaNetwork (1.2.1, deprecated): the network's identity, protocols, status and system interfaces.</summary>
internal sealed class OcaNetworkModel : OcaAgentModel
{
    /// <summary>
    /// Status byte values: the constructor and Startup store Running, and Shutdown stores Stopped.
    /// </summary>
    internal const byte Running = 3, Stopped = 6;

    /// <summary>
    /// Extends AgentMethods, so GetLabel, SetLabel and GetOwner stay reachable. Get and Set entries
    /// pair an OcaNetwork method with the property name it carries. The M entries run code instead:
    /// ResetStatistics stores a freshly encoded default OcaNetworkStatisticsModel, and Startup and
    /// Shutdown overwrite Status with Running or Stopped.
    /// </summary>
    internal static readonly OcaMethodTable Table = new OcaMethodTable("OcaNetwork", AgentMethods)
        .Get("GetLinkType", "LinkType").Get("GetIDAdvertised", "IDAdvertised").Set("SetIDAdvertised", "IDAdvertised")
        .Get("GetControlProtocol", "ControlProtocol").Get("GetMediaProtocol", "MediaProtocol").Get("GetStatus", "Status").Get("GetStatistics", "Statistics")
        .M("ResetStatistics", (o, c) => o.SetProperty("Statistics", new OcaNetworkStatisticsModel().Encode()), true)
        .Get("GetSystemInterfaces", "SystemInterfaces").Set("SetSystemInterfaces", "SystemInterfaces").Get("GetMediaPorts", "MediaPorts")
        .M("Startup", (o, c) => o.SetProperty("Status", U8(Running)), true)
        .M("Shutdown", (o, c) => o.SetProperty("Status", U8(Stopped)), true);

    /// <summary>
    /// Seeds every property the table names with an encoded starting value: Status begins as
    /// Running, MediaPorts as a zero count and Statistics as a default record.
    /// </summary>
    internal OcaNetworkModel(byte linkType, NativeRecord idAdvertised, byte controlProtocol, byte mediaProtocol, OcaNetworkSystemInterfaceIDModel[] systemInterfaces)
    {
        // The base OcaAgentModel constructor runs first and sets 1.2; this line overwrites it with
        // the OcaNetwork class ID.
        ClassID = new ushort[] { 1, 2, 1 };
        SetProperty("LinkType", U8(linkType));
        // A null identifier is stored as two zero bytes rather than as an encoded record.
        SetProperty("IDAdvertised", idAdvertised != null ? idAdvertised.Encode() : new byte[] { 0, 0 });
        SetProperty("ControlProtocol", U8(controlProtocol));
        SetProperty("MediaProtocol", U8(mediaProtocol));
        SetProperty("Status", U8(Running));
        // A null interface array is replaced with an empty one before encoding, so WriteList never
        // receives null.
        SetProperty("SystemInterfaces", d => Ocp1Codec.WriteList(d, systemInterfaces ?? new OcaNetworkSystemInterfaceIDModel[0], (x, i) => x.AddRange(i.Encode())));
        SetProperty("MediaPorts", d => Ocp1Codec.WriteUint16(d, 0));
        SetProperty("Statistics", new OcaNetworkStatisticsModel().Encode());
    }

    /// <summary>
    /// Dispatch for this object uses Table, which also includes the agent methods it extends.
    /// </summary>
    internal override OcaMethodTable Methods { get { return Table; } }
}

internal static unsafe partial class Module1
{
    /// <summary>
    /// Turns the native construction parameters into an OcaNetworkModel. Enum fields are narrowed
    /// to byte, and null IDAdvertised or SystemInterfaces pointers are passed as null so that the
    /// model constructor fills in its defaults. The object initializer assigns ONo, Lockable and
    /// Role after the constructor has run. The model is then hosted in the director and its native
    /// handle is returned.
    /// </summary>
    internal static global::OcaNetwork* OcaNetworkConstruct(global::IOcaDirector* director, uint oNo, bool lockable, OcaString* role, OcaNetworkConstructionParameters* p)
    {
        var model = new OcaNetworkModel((byte)p->LinkType, p->IDAdvertised == null ? null : NativeRecords.Of<NativeRecord>(p->IDAdvertised), (byte)p->ControlProtocol, (byte)p->MediaProtocol,
                                        p->SystemInterfaces == null ? null : NativeHeap.Get<OcaNetworkSystemInterfaceIDModel[]>(p->SystemInterfaces))
        {
            ONo = oNo, Lockable = lockable, Role = global::OcaString.Of(role)
        };
        return OcaDirectorNative.Host<global::OcaNetwork>(director, model);
    }

    /// <summary>
    /// Each simple setter encodes one value and passes it to P along with the class and property
    /// names, then casts the result to the byte status the native side uses. Generic enum arguments
    /// go through Convert.ToByte, which throws OverflowException when the underlying value is
    /// outside 0 to 255.
    /// </summary>
    internal static byte OcaNetwork_SetIDAdvertised(global::OcaNetwork* n, OcaNetworkNodeID* id) { return (byte)P(n, "OcaNetwork", "IDAdvertised", R(id)); }
    internal static byte OcaPowerSupply_SetState<E>(global::OcaPowerSupply* n, E state) where E : IConvertible { return (byte)P(n, "OcaPowerSupply", "State", U8(Convert.ToByte(state))); }
    internal static byte OcaPhysicalPosition_SetPositionDescriptor(global::OcaPhysicalPosition* n, OcaPositionDescriptor* v) { return (byte)P(n, "OcaPhysicalPosition", "PositionDescriptor", R(v)); }
    internal static byte OcaMediaClock_SetType<E>(global::OcaMediaClock* n, E type) where E : IConvertible { return (byte)P(n, "OcaMediaClock", "Type", U8(Convert.ToByte(type))); }
    internal static byte OcaMediaClock_SetDomainID(global::OcaMediaClock* n, ushort id) { return (byte)P(n, "OcaMediaClock", "DomainID", U16(id)); }
    internal static byte OcaMediaClock_SetRate(global::OcaMediaClock* n, OcaMediaClockRate* rate) { return (byte)P(n, "OcaMediaClock", "CurrentRate", R(rate)); }
    internal static byte OcaMediaClock3_SetAvailability<E>(global::OcaMediaClock3* n, E availability) where E : IConvertible { return (byte)P(n, "OcaMediaClock3", "Availability", U8(Convert.ToByte(availability))); }
    /// <summary>
    /// Stores the time source object number and then the rate, as two separate calls in that order.
    /// </summary>
    internal static byte OcaMediaClock3_SetCurrentRate(global::OcaMediaClock3* n, OcaMediaClockRate* rate, uint timeSourceONo)
    {
        // The status of this first call is not looked at; the method's result is the status of the
        // CurrentRate call alone.
        P(n, "OcaMediaClock3", "TimeSourceONo", d => Ocp1Codec.WriteUint32(d, timeSourceONo));
        return (byte)P(n, "OcaMediaClock3", "CurrentRate", R(rate));
    }
    internal static byte OcaMediaClock3_SetOffset(global::OcaMediaClock3* n, ulong offset) { return (byte)P(n, "OcaMediaClock3", "Offset", d => Ocp1Codec.WriteUint64(d, offset)); }
    internal static byte OcaNumericObserver_SetObservedProperty(global::OcaNumericObserver* n, OcaProperty* property) { return (byte)P(n, "OcaNumericObserver", "ObservedProperty", R(property)); }
    /// <summary>
    /// Threshold and Hysteresis are encoded as float64 through Ocp1Codec, while Period takes a
    /// float.
    /// </summary>
    internal static byte OcaNumericObserver_SetThreshold(global::OcaNumericObserver* n, double v) { return (byte)P(n, "OcaNumericObserver", "Threshold", d => Ocp1Codec.WriteFloat64(d, v)); }
    internal static byte OcaNumericObserver_SetOperator<E>(global::OcaNumericObserver* n, E v) where E : IConvertible { return (byte)P(n, "OcaNumericObserver", "Operator", U8(Convert.ToByte(v))); }
    internal static byte OcaNumericObserver_SetTwoWay(global::OcaNumericObserver* n, bool v) { return (byte)P(n, "OcaNumericObserver", "TwoWay", B(v)); }
    internal static byte OcaNumericObserver_SetHysteresis(global::OcaNumericObserver* n, double v) { return (byte)P(n, "OcaNumericObserver", "Hysteresis", d => Ocp1Codec.WriteFloat64(d, v)); }
    internal static byte OcaNumericObserver_SetPeriod(global::OcaNumericObserver* n, float v) { return (byte)P(n, "OcaNumericObserver", "Period", F(v)); }
    internal static byte OcaNumericObserverList_SetThreshold(global::OcaNumericObserverList* n, double v) { return (byte)P(n, "OcaNumericObserverList", "Threshold", d => Ocp1Codec.WriteFloat64(d, v)); }
    internal static byte OcaNumericObserverList_SetOperator<E>(global::OcaNumericObserverList* n, E v) where E : IConvertible { return (byte)P(n, "OcaNumericObserverList", "Operator", U8(Convert.ToByte(v))); }
    internal static byte OcaNumericObserverList_SetTwoWay(global::OcaNumericObserverList* n, bool v) { return (byte)P(n, "OcaNumericObserverList", "TwoWay", B(v)); }
    internal static byte OcaNumericObserverList_SetHysteresis(global::OcaNumericObserverList* n, double v) { return (byte)P(n, "OcaNumericObserverList", "Hysteresis", d => Ocp1Codec.WriteFloat64(d, v)); }
    internal static byte OcaNumericObserverList_SetPeriod(global::OcaNumericObserverList* n, float v) { return (byte)P(n, "OcaNumericObserverList", "Period", F(v)); }
    internal static byte ocaStreamNetwork_SetIDAdvertised_Cli(global::OcaStreamNetwork* n, OcaNetworkNodeID* id) { return (byte)P(n, "OcaStreamNetwork", "IDAdvertised", R(id)); }
    internal static byte ocaStreamConnector_SetOwnerNetwork_Cli(global::OcaStreamConnector* n, uint network) { return (byte)P(n, "OcaStreamConnector", "OwnerNetwork", d => Ocp1Codec.WriteUint32(d, network)); }
    internal static byte ocaStreamConnector_SetIDAdvertised_Cli(global::OcaStreamConnector* n, void* id) { return (byte)P(n, "OcaStreamConnector", "IDAdvertised", R(id)); }
    internal static byte ocaStreamConnector_SetSourceOrSink_Cli<E>(global::OcaStreamConnector* n, E v) where E : IConvertible { return (byte)P(n, "OcaStreamConnector", "SourceOrSink", U8(Convert.ToByte(v))); }
    /// <summary>Drops the stream at the index from the connector's Streams (a map of uint16 index to OcaStream).</summary>
    internal static byte ocaStreamConnector_DisconnectStream_Cli(global::OcaStreamConnector* n, ushort streamIndex)
    {
        LevelIndexModel id = Id("OcaStreamConnector", "Streams");
        // An unset Streams property reads as two zero bytes, which is a count of zero. No entry is
        // decoded, kept.Count equals count at 0, and the call returns ParameterError.
        byte[] map = OcaRootModel.Of(n).GetProperty(id.DefLevel, id.Index) ?? new byte[] { 0, 0 };
        var io = new Ocp1Io(map);
        ushort count = 0;
        // The encoding is a uint16 entry count followed, for each entry, by a uint16 key and an
        // encoded OcaStream record, decoded in that order.
        io.U16(ref count);
        var kept = new List<KeyValuePair<ushort, OcaStreamModel>>();
        for (int i = 0; i < count; i++)
        {
            ushort key = 0;
            OcaStreamModel stream = null;
            io.U16(ref key);
            io.Rec(ref stream);
            // Every entry whose key matches is dropped, not just the first one.
            if (key != streamIndex)
                kept.Add(new KeyValuePair<ushort, OcaStreamModel>(key, stream));
        }
        // Equal counts mean nothing matched, so ParameterError is returned and the property is
        // left as it was.
        if (kept.Count == count)
            return (byte)Oca.Occ.DataTypes.Framework.OcaStatus.ParameterError;
        // Writes the map back in its original order: the new count, then each kept key with its
        // re-encoded stream. For keys 1, 2 and 5 with streamIndex 2, the count goes from 3 to 2
        // and keys 1 and 5 remain.
        return (byte)P(n, "OcaStreamConnector", "Streams", d =>
        {
            Ocp1Codec.WriteUint16(d, (ushort)kept.Count);
            foreach (KeyValuePair<ushort, OcaStreamModel> k in kept)
            {
                Ocp1Codec.WriteUint16(d, k.Key);
                d.AddRange(k.Value.Encode());
            }
        });
    }

    internal static byte OcaGrouper_SetActuatorOrSensor(global::OcaGrouper* n, bool v) { return (byte)P(n, "OcaGrouper", "ActuatorOrSensor", B(v)); }

    /// <summary>Deletes a group and its enrollments; ParameterError when there is no such group.</summary>
    internal static byte OcaGrouper_DeleteGroup(global::OcaGrouper* n, ushort index)
    {
        // Every group carrying the index is removed; if none was, ParameterError is returned
        // before the enrollments are read.
        List<OcaGrouperGroupModel> groups = Items<OcaGrouperGroupModel>(n, "OcaGrouper", "Groups");
        if (groups.RemoveAll(g => g.Index == index) == 0)
            return (byte)Oca.Occ.DataTypes.Framework.OcaStatus.ParameterError;
        List<OcaGrouperEnrollmentModel> enrollments = Items<OcaGrouperEnrollmentModel>(n, "OcaGrouper", "Enrollments");
        // Enrollments that point at the deleted group are removed too. That list is written back
        // only when at least one was removed, and this happens before the Groups write; the status
        // of this write is not checked.
        if (enrollments.RemoveAll(e => e.GroupIndex == index) > 0)
            SetItems(n, "OcaGrouper", "Enrollments", enrollments);
        // The result is the status of writing the shortened group list.
        return (byte)SetItems(n, "OcaGrouper", "Groups", groups);
    }

    /// <summary>Deletes a citizen and its enrollments; ParameterError when there is no such citizen.</summary>
    internal static byte OcaGrouper_DeleteCitizen(global::OcaGrouper* n, ushort index)
    {
        // Mirrors OcaGrouper_DeleteGroup, keyed on the citizen index. It returns ParameterError
        // when no citizen matches. Enrollments naming the citizen are removed and written first
        // when any exist, and the status of the Citizens write is returned.
        List<OcaGrouperCitizenModel> citizens = Items<OcaGrouperCitizenModel>(n, "OcaGrouper", "Citizens");
        if (citizens.RemoveAll(c => c.Index == index) == 0)
            return (byte)Oca.Occ.DataTypes.Framework.OcaStatus.ParameterError;
        List<OcaGrouperEnrollmentModel> enrollments = Items<OcaGrouperEnrollmentModel>(n, "OcaGrouper", "Enrollments");
        if (enrollments.RemoveAll(e => e.CitizenIndex == index) > 0)
            SetItems(n, "OcaGrouper", "Enrollments", enrollments);
        return (byte)SetItems(n, "OcaGrouper", "Citizens", citizens);
    }

    /// <summary>Enrolls a citizen in a group (isMember) or takes it out; both must exist.</summary>
    internal static byte OcaGrouper_SetEnrollment(global::OcaGrouper* n, OcaGrouperEnrollment* enrollment, bool isMember)
    {
        OcaGrouperEnrollmentModel e = NativeRecords.Of<OcaGrouperEnrollmentModel>(enrollment);
        // The enrollment's group and its citizen must both already exist; a missing one gives
        // ParameterError before anything is written.
        if (!Items<OcaGrouperGroupModel>(n, "OcaGrouper", "Groups").Exists(g => g.Index == e.GroupIndex)
            || !Items<OcaGrouperCitizenModel>(n, "OcaGrouper", "Citizens").Exists(c => c.Index == e.CitizenIndex))
            return (byte)Oca.Occ.DataTypes.Framework.OcaStatus.ParameterError;
        List<OcaGrouperEnrollmentModel> enrollments = Items<OcaGrouperEnrollmentModel>(n, "OcaGrouper", "Enrollments");
        // Equal enrollments are removed first. Adding therefore never leaves a duplicate. Removing
        // one that was never there still rewrites the list and returns that write's status rather
        // than an error.
        enrollments.RemoveAll(x => x.Equals(e));
        if (isMember)
            enrollments.Add(e);
        return (byte)SetItems(n, "OcaGrouper", "Enrollments", enrollments);
    }

    internal static byte OcaNetworkIxlato_SetRxLatency(global::OcaNetworkIxlato* n, float latency) { return (byte)P(n, "OcaNetworkIxlato", "Latency", F(latency)); }
    internal static byte OcaNetworkIxlato_SetEncoding<E>(global::OcaNetworkIxlato* n, E encoding) where E : IConvertible { return (byte)P(n, "OcaNetworkIxlato", "Encoding", U8(Convert.ToByte(encoding))); }

    /// <summary>
    /// Removes every flow with the ID and writes the rest back; when no flow had the ID, it returns
    /// ParameterError and writes nothing.
    /// </summary>
    internal static byte OcaNetworkIxlato_DeleteFlow(global::OcaNetworkIxlato* n, ushort flowID)
    {
        List<OcaNetworkIxlatoFlowModel> flows = Items<OcaNetworkIxlatoFlowModel>(n, "OcaNetworkIxlato", "Flows");
        return flows.RemoveAll(f => f.FlowID == flowID) == 0 ? (byte)Oca.Occ.DataTypes.Framework.OcaStatus.ParameterError : (byte)SetItems(n, "OcaNetworkIxlato", "Flows", flows);
    }

    internal static byte ocaStreamNetworkIxlato_SetRxLatency_Cli(global::OcaStreamNetworkIxlato* n, float latency) { return (byte)P(n, "OcaStreamNetworkIxlato", "Latency", F(latency)); }

    /// <summary>Drops the stream connector from the network's source and sink connector lists (OcaONo lists).</summary>
    internal static byte ocaStreamNetworkIxlato_DeleteFlow_Cli(global::OcaStreamNetworkIxlato* n, uint streamConnector)
    {
        // Both the source and the sink lists are searched, and the connector is removed from each
        // list that holds it; found records whether either list did.
        bool found = false;
        foreach (string property in new[] { "StreamConnectorsSource", "StreamConnectorsSink" })
        {
            LevelIndexModel id = Id("OcaStreamNetworkIxlato", property);
            // An unset list reads as two zero bytes, so no connector can be removed from it.
            byte[] list = OcaRootModel.Of(n).GetProperty(id.DefLevel, id.Index) ?? new byte[] { 0, 0 };
            int p = 0;
            List<uint> oNos;
            // List.Remove drops only the first occurrence of the object number. A failed decode or
            // a missing connector leaves that property unwritten.
            if (Ocp1Codec.ReadList(list, ref p, Ocp1Codec.ReadUint32, out oNos) && oNos.Remove(streamConnector))
            {
                found = true;
                // The status of this write is not checked; the result depends only on whether the
                // connector was found in either list.
                P(n, "OcaStreamNetworkIxlato", property, d => Ocp1Codec.WriteList(d, oNos, Ocp1Codec.WriteUint32));
            }
        }
        return found ? Ocp1Status.OK : (byte)Oca.Occ.DataTypes.Framework.OcaStatus.ParameterError;
    }

    internal static byte ocaTimeSource_SetProtocol_Cli<E>(global::OcaTimeSource* n, E v) where E : IConvertible { return (byte)P(n, "OcaTimeSource", "Protocol", U8(Convert.ToByte(v))); }
    /// <summary>
    /// The SDP string's text is fetched from the native heap before encoding.
    /// </summary>
    internal static byte ocaTimeSource_SetParameters_Cli(global::OcaTimeSource* n, OcaSDPString* v) { return (byte)P(n, "OcaTimeSource", "Parameters", S(NativeHeap.Get<string>(v))); }
    internal static byte ocaTimeSource_SetReferenceType_Cli<E>(global::OcaTimeSource* n, E v) where E : IConvertible { return (byte)P(n, "OcaTimeSource", "ReferenceType", U8(Convert.ToByte(v))); }
    internal static byte ocaTimeSource_SetReferenceID_Cli(global::OcaTimeSource* n, OcaString* v) { return (byte)P(n, "OcaTimeSource", "ReferenceID", S(global::OcaString.Of(v))); }
    /// <summary>Reset: the time source starts synchronizing again, its SyncStatus (3.6) back to Unknown.</summary>
    internal static byte ocaTimeSource_Reset_Cli(global::OcaTimeSource* n) { return (byte)P(n, "OcaTimeSource", "SyncStatus", U8(0)); }
}

namespace Oca.Occ.ControlClasses.Agents
{
    using Oca.Occ.ConstructionParameters.Agents;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public abstract partial class OcaNetwork
    {
        /// <summary>Builds the network agent from its construction parameters and hosts it in the director.</summary>
        protected unsafe OcaNetwork(Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, Oca.Ocf.Interfaces.IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role, OcaNetworkConstructionParameters constructionParameters)
        {
            // Each reference argument is null-tested before any native construction happens.
            if (null == ocfHostInterface)
                throw new ArgumentNullException("ocfHostInterface");
            if (null == director)
                throw new ArgumentNullException("director");
            if (null == role)
                throw new ArgumentNullException("role");
            if (null == constructionParameters)
                throw new ArgumentNullException("constructionParameters");
            // Each managed argument is converted to its native form with op_Implicit, and the
            // hosted native object becomes this wrapper's Native pointer.
            Native = (global::OcaRoot*)Module1.OcaNetworkConstruct(director.op_Implicit(), (uint)objectNumber, (bool)lockable, role.op_Implicit(), constructionParameters.op_Implicit());
            // Keeps role and the construction parameters reachable until the native call that used
            // their converted pointers has returned, so the collector cannot reclaim them during
            // the call.
            GC.KeepAlive(role);
            GC.KeepAlive(constructionParameters);
        }
    }
}

/*
 * Models the neighbor-discovery records as NativeRecord classes whose Io method fixes the OCP.1
 * field order, and exposes them through handle structs that hold only a Model pointer. Module1,
 * OccHelpers and NativeMethods build, copy, destroy, read, compare and encode these handles
 * through NativeRecords. Getters for nested records return a new handle on each call. The managed
 * wrappers hold a handle in m_native and read fields from its model on each access, and
 * CollectionConverter turns a neighbors-changed record's remote port models into wrappers.
 */
using System;
using System.Linq;
using ND = Ixdalin.Omneo.DataTypes.NeighborDiscovery;

/// <summary>
/// Each handle carries only the Model pointer that NativeRecords.Of turns into the managed model.
/// </summary>
internal struct OmneoNeighborDiscoveryPortId_Native { internal IntPtr Model; }
internal struct OmneoNeighborDiscoveryChassisId_Native { internal IntPtr Model; }
internal struct OmneoNeighborDiscoveryLocalPort { internal IntPtr Model; }
internal struct OmneoNeighborDiscoveryRemotePort_ { internal IntPtr Model; }
internal struct OmneoNeighborsChangedEventData_Native { internal IntPtr Model; }

/// <summary>Model of a chassis or port identifier, LLDP-like (OCP.1: subtype uint8, identifier OcaBlob).</summary>
internal sealed class OmneoNeighborDiscoveryIdModel : NativeRecord
{
    internal byte Subtype;
    /// <summary>
    /// Starts as an empty array rather than null, so a new id has a zero-length identifier.
    /// </summary>
    internal byte[] Id = new byte[0];

    /// <summary>
    /// The call order is the wire order: one subtype byte, then the identifier as a blob.
    /// </summary>
    internal override void Io(Ocp1Io io) { io.U8(ref Subtype); io.Blob(ref Id); }
}

/// <summary>Model of an OmneoNeighborDiscoveryLocalPort (OCP.1: PortId, PortIndex uint8, PortDescription OcaString).</summary>
internal sealed class OmneoNeighborDiscoveryLocalPortModel : NativeRecord
{
    /// <summary>
    /// Pre-created so a fresh local port already holds an empty id record for Io to process.
    /// </summary>
    internal OmneoNeighborDiscoveryIdModel PortId = new OmneoNeighborDiscoveryIdModel();
    internal byte PortIndex;
    internal string PortDescription;

    /// <summary>
    /// Wire order: port id record, then index byte, then description string.
    /// </summary>
    internal override void Io(Ocp1Io io) { io.Rec(ref PortId); io.U8(ref PortIndex); io.Str(ref PortDescription); }
}

/// <summary>
/// Model of an OmneoNeighborDiscoveryRemotePort (OCP.1: SecondsKnown uint64, ProtocolType uint16, LocalPortId, RemoteChassisId,
/// RemotePortId, then RemoteSystemName, RemoteSystemDescription, RemoteSystemManagementIP as OcaString).
/// </summary>
internal sealed class OmneoNeighborDiscoveryRemotePortModel : NativeRecord
{
    internal ulong SecondsKnown;
    internal ushort ProtocolType;
    internal OmneoNeighborDiscoveryIdModel LocalPortId = new OmneoNeighborDiscoveryIdModel();
    internal OmneoNeighborDiscoveryIdModel RemoteChassisId = new OmneoNeighborDiscoveryIdModel();
    internal OmneoNeighborDiscoveryIdModel RemotePortId = new OmneoNeighborDiscoveryIdModel();
    internal string RemoteSystemName, RemoteSystemDescription, RemoteSystemManagementIP;

    internal override void Io(Ocp1Io io)
    {
        // Fixed-size fields come first, 8 bytes of seconds and 2 of protocol type, then the three
        // id records and the three strings.
        io.U64(ref SecondsKnown); io.U16(ref ProtocolType);
        io.Rec(ref LocalPortId); io.Rec(ref RemoteChassisId); io.Rec(ref RemotePortId);
        io.Str(ref RemoteSystemName); io.Str(ref RemoteSystemDescription); io.Str(ref RemoteSystemManagementIP);
    }
}

/// <summary>Model of an OmneoNeighborsChangedEventData (OCP.1: LocalPort, then RemotePorts as a list of remote ports).</summary>
internal sealed class OmneoNeighborsChangedEventDataModel : NativeRecord
{
    internal OmneoNeighborDiscoveryLocalPortModel LocalPort = new OmneoNeighborDiscoveryLocalPortModel();
    /// <summary>
    /// Empty rather than null, so a record with no neighbors still holds a list.
    /// </summary>
    internal OmneoNeighborDiscoveryRemotePortModel[] RemotePorts = new OmneoNeighborDiscoveryRemotePortModel[0];

    /// <summary>
    /// The element lambda reads or writes a[i] in place, one remote port record per list entry.
    /// </summary>
    internal override void Io(Ocp1Io io) { io.Rec(ref LocalPort); io.List(ref RemotePorts, (o, a, i) => o.Rec(ref a[i])); }
}

/// <summary>OmneoNeighborDiscoveryLocalPort's native functions; getters hand out new blocks that the wrapper owns.</summary>
internal static unsafe partial class Module1
{
    /// <summary>
    /// Resolves a local port handle to its model for the getters below.
    /// </summary>
    private static OmneoNeighborDiscoveryLocalPortModel Ndl(OmneoNeighborDiscoveryLocalPort* value) { return NativeRecords.Of<OmneoNeighborDiscoveryLocalPortModel>(value); }

    /// <summary>
    /// Copy overload: fills block from source's record.
    /// </summary>
    internal static OmneoNeighborDiscoveryLocalPort* ilb(OmneoNeighborDiscoveryLocalPort* block, OmneoNeighborDiscoveryLocalPort* source) { return NativeRecords.Copy(block, source); }

    /// <summary>
    /// Builds a local port into block from its parts, taking the port id's model and the
    /// description read from an OcaString pointer.
    /// </summary>
    internal static OmneoNeighborDiscoveryLocalPort* ilb(OmneoNeighborDiscoveryLocalPort* block, OmneoNeighborDiscoveryPortId_Native* portId, byte portIndex, OcaString* portDescription)
    {
        return NativeRecords.Make<OmneoNeighborDiscoveryLocalPort>(block, new OmneoNeighborDiscoveryLocalPortModel
        {
            PortId = NativeRecords.Of<OmneoNeighborDiscoveryIdModel>(portId), PortIndex = portIndex, PortDescription = NativeRecords.Str(portDescription)
        });
    }

    internal static void ilc(OmneoNeighborDiscoveryLocalPort* value) { NativeRecords.Destroy(value); }
    /// <summary>
    /// Each call hands out a new port id handle, owned by whoever receives it, as the class summary
    /// states.
    /// </summary>
    internal static OmneoNeighborDiscoveryPortId_Native* jrc(OmneoNeighborDiscoveryLocalPort* value) { return NativeRecords.New<OmneoNeighborDiscoveryPortId_Native>(Ndl(value).PortId); }
    internal static byte jrd(OmneoNeighborDiscoveryLocalPort* value) { return Ndl(value).PortIndex; }
    internal static bool izz(OmneoNeighborDiscoveryLocalPort* lhs, OmneoNeighborDiscoveryLocalPort* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void ild(OmneoNeighborDiscoveryLocalPort* value, byte** destination, IOcaWriter* writer) { NativeRecords.Write(value, destination, writer); }
}

/// <summary>OmneoNeighborDiscoveryRemotePort's native functions.</summary>
internal static unsafe partial class OccHelpers
{
    private static OmneoNeighborDiscoveryRemotePortModel Ndr(OmneoNeighborDiscoveryRemotePort_* native) { return NativeRecords.Of<OmneoNeighborDiscoveryRemotePortModel>(native); }

    /// <summary>
    /// Builds a remote port from managed wrappers: op_Implicit gives each id wrapper's native
    /// pointer, whose model is taken, and the enum and OcaUint64 are cast down to the wire widths.
    /// </summary>
    internal static OmneoNeighborDiscoveryRemotePort_* OmneoNeighborDiscoveryRemotePort_new(Oca.Occ.DataTypes.OcaUint64 secondsKnown, ND.OmneoNeighborDiscoveryProtocolType protocolType,
        ND.OmneoNeighborDiscoveryPortId localPortId, ND.OmneoNeighborDiscoveryChassisId remoteChassisId, ND.OmneoNeighborDiscoveryPortId remotePortId,
        Oca.Occ.DataTypes.OcaString remoteSystemName, Oca.Occ.DataTypes.OcaString remoteSystemDescription, Oca.Occ.DataTypes.OcaString remoteSystemManagementIP)
    {
        return NativeRecords.New<OmneoNeighborDiscoveryRemotePort_>(new OmneoNeighborDiscoveryRemotePortModel
        {
            SecondsKnown = (ulong)secondsKnown, ProtocolType = (ushort)protocolType,
            LocalPortId = NativeRecords.Of<OmneoNeighborDiscoveryIdModel>(localPortId.op_Implicit()),
            RemoteChassisId = NativeRecords.Of<OmneoNeighborDiscoveryIdModel>(remoteChassisId.op_Implicit()),
            RemotePortId = NativeRecords.Of<OmneoNeighborDiscoveryIdModel>(remotePortId.op_Implicit()),
            RemoteSystemName = remoteSystemName.Value, RemoteSystemDescription = remoteSystemDescription.Value, RemoteSystemManagementIP = remoteSystemManagementIP.Value
        });
    }

    /// <summary>
    /// Unlike the other functions here, the copy reads the source through NativeHeap.Get before
    /// making a new handle with New.
    /// </summary>
    internal static OmneoNeighborDiscoveryRemotePort_* OmneoNeighborDiscoveryRemotePort_copy(OmneoNeighborDiscoveryRemotePort_* source) { return NativeRecords.New<OmneoNeighborDiscoveryRemotePort_>(NativeHeap.Get(source)); }
    internal static void OmneoNeighborDiscoveryRemotePort_delete(OmneoNeighborDiscoveryRemotePort_* native) { NativeHeap.Delete(native); }
    internal static bool OmneoNeighborDiscoveryRemotePort_equals(OmneoNeighborDiscoveryRemotePort_* lhs, OmneoNeighborDiscoveryRemotePort_* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void OmneoNeighborDiscoveryRemotePort_GetObjectData(OmneoNeighborDiscoveryRemotePort_* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
    internal static Oca.Occ.DataTypes.OcaUint64 OmneoNeighborDiscoveryRemotePort_get_SecondsKnown(OmneoNeighborDiscoveryRemotePort_* native) { return (Oca.Occ.DataTypes.OcaUint64)Ndr(native).SecondsKnown; }
    internal static ND.OmneoNeighborDiscoveryProtocolType OmneoNeighborDiscoveryRemotePort_get_ProtocolType(OmneoNeighborDiscoveryRemotePort_* native) { return (ND.OmneoNeighborDiscoveryProtocolType)Ndr(native).ProtocolType; }
    /// <summary>
    /// Each id getter returns a new handle over that id model on every call.
    /// </summary>
    internal static OmneoNeighborDiscoveryPortId_Native* OmneoNeighborDiscoveryRemotePort_get_LocalPortId(OmneoNeighborDiscoveryRemotePort_* native) { return NativeRecords.New<OmneoNeighborDiscoveryPortId_Native>(Ndr(native).LocalPortId); }
    internal static OmneoNeighborDiscoveryChassisId_Native* OmneoNeighborDiscoveryRemotePort_get_RemoteChassisId(OmneoNeighborDiscoveryRemotePort_* native) { return NativeRecords.New<OmneoNeighborDiscoveryChassisId_Native>(Ndr(native).RemoteChassisId); }
    internal static OmneoNeighborDiscoveryPortId_Native* OmneoNeighborDiscoveryRemotePort_get_RemotePortId(OmneoNeighborDiscoveryRemotePort_* native) { return NativeRecords.New<OmneoNeighborDiscoveryPortId_Native>(Ndr(native).RemotePortId); }
}

namespace Ixdalin.Omneo
{
    /// <summary>OmneoNeighborsChangedEventData's native functions.</summary>
    internal static unsafe partial class NativeMethods
    {
        /// <summary>
        /// Resolves a neighbors-changed handle to its model for the getters below.
        /// </summary>
        private static OmneoNeighborsChangedEventDataModel Ncd(OmneoNeighborsChangedEventData_Native* native) { return NativeRecords.Of<OmneoNeighborsChangedEventDataModel>(native); }

        internal static OmneoNeighborsChangedEventData_Native* omneo_neighbors_changed_event_data_new(OmneoNeighborsChangedEventData_Native* block, OmneoNeighborsChangedEventData_Native* source) { return NativeRecords.Copy(block, source); }
        internal static void omneo_neighbors_changed_event_data_release(OmneoNeighborsChangedEventData_Native* native) { NativeRecords.Destroy(native); }
        /// <summary>
        /// The local port comes back as a new handle, while the remote ports below come back as the
        /// model array itself.
        /// </summary>
        internal static OmneoNeighborDiscoveryLocalPort* omneo_neighbors_changed_event_data_get_localport(OmneoNeighborsChangedEventData_Native* native) { return NativeRecords.New<OmneoNeighborDiscoveryLocalPort>(Ncd(native).LocalPort); }
        /// <summary>
        /// The array is the record's own, so changing an element changes the record;
        /// CollectionConverter wraps its entries.
        /// </summary>
        internal static OmneoNeighborDiscoveryRemotePortModel[] omneo_neighbors_changed_event_data_get_remoteports(OmneoNeighborsChangedEventData_Native* native) { return Ncd(native).RemotePorts; }
        internal static bool omneo_neighbors_changed_event_data_equal(OmneoNeighborsChangedEventData_Native* lhs, OmneoNeighborsChangedEventData_Native* rhs) { return NativeRecords.Equal(lhs, rhs); }
        internal static void omneo_neighbors_changed_event_data_encode(OmneoNeighborsChangedEventData_Native* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
    }
}

namespace Ixdalin.Omneo.DataTypes.NeighborDiscovery
{
    using Oca.Occ.DataTypes;

    /// <summary>Converts the remote ports of a neighbors-changed record into wrappers, each owning a copy.</summary>
    internal static class CollectionConverter
    {
        /// <summary>
        /// Each model gets its own new handle and wrapper, and ToList fixes the set at call time,
        /// so two calls return distinct wrappers. A null array makes Select throw
        /// ArgumentNullException, and an empty one yields an empty collection.
        /// </summary>
        internal static unsafe System.Collections.ObjectModel.ReadOnlyCollection<OmneoNeighborDiscoveryRemotePort> ConvertNativeToManaged(OmneoNeighborDiscoveryRemotePortModel[] ports)
        {
            return ports.Select(p => new OmneoNeighborDiscoveryRemotePort(NativeRecords.New<OmneoNeighborDiscoveryRemotePort_>(p))).ToList().AsReadOnly();
        }
    }

    public sealed partial class OmneoNeighborDiscoveryLocalPort
    {
        private unsafe OmneoNeighborDiscoveryLocalPort(global::OmneoNeighborDiscoveryLocalPort* native) { m_native = native; }

        /// <summary>
        /// Reads the model through m_native on each access, then keeps the wrapper alive until the
        /// read is done so the handle stays valid.
        /// </summary>
        public unsafe OcaString PortDescription { get { var v = new OcaString(NativeRecords.Of<OmneoNeighborDiscoveryLocalPortModel>(m_native).PortDescription); GC.KeepAlive(this); return v; } }
    }

    public sealed partial class OmneoNeighborDiscoveryRemotePort
    {
        internal unsafe OmneoNeighborDiscoveryRemotePort(OmneoNeighborDiscoveryRemotePort_* native) { m_native = native; }

        /// <summary>
        /// Resolved anew on every read rather than cached.
        /// </summary>
        private unsafe OmneoNeighborDiscoveryRemotePortModel Model { get { return NativeRecords.Of<OmneoNeighborDiscoveryRemotePortModel>(m_native); } }

        /// <summary>
        /// The KeepAlive after the read stops the wrapper from being collected while Model is still
        /// in use.
        /// </summary>
        public OcaString RemoteSystemName { get { var v = new OcaString(Model.RemoteSystemName); GC.KeepAlive(this); return v; } }

        public OcaString RemoteSystemDescription { get { var v = new OcaString(Model.RemoteSystemDescription); GC.KeepAlive(this); return v; } }

        public OcaString RemoteSystemManagementIP { get { var v = new OcaString(Model.RemoteSystemManagementIP); GC.KeepAlive(this); return v; } }
    }

    public sealed partial class OmneoNeighborsChangedEventData
    {
        private unsafe OmneoNeighborsChangedEventData(OmneoNeighborsChangedEventData_Native* native) { m_native = native; }

        /// <summary>
        /// The finalizer disposes with false, the usual .NET signal that only the native handle,
        /// not other managed objects, is to be released.
        /// </summary>
        ~OmneoNeighborsChangedEventData()
        {
            Dispose(false);
        }
    }
}

/*
 * Bridges the managed OcaNetworkMediaEndPoint to a native block whose Model points at an
 * OcaNetworkMediaEndPointModel. That model holds an endpoint type, a network address, a host ID,
 * and nested node and port ID records. The NativeMethods entries build a block either by copying
 * one or from its parts, read each field back as a freshly allocated native value, compare two
 * blocks, and write one to a writer. The managed class wraps such a pointer, which it gets from
 * the internal constructor or rebuilds from serialized data, and calls Dispose(false) from its
 * finalizer.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaEndPoint.</summary>
internal struct OcaNetworkMediaEndPoint
{
    /// <summary>
    /// Handle to the model record; every entry below reaches the fields through NativeRecords.Of on
    /// the block, not through this struct directly.
    /// </summary>
    internal IntPtr Model;
}

/// <summary>
/// It has no named members, so the byte stored by the constructor passes through unchanged and is
/// only given meaning when GetNetworkMediaEndPointType casts it to the public enum.
/// </summary>
internal enum OcaNetworkMediaEndPointType : byte
{
}

/// <summary>OcaNetworkMediaEndPoint: EndPointType (uint8 enum), NetworkAddress, HostID, NodeID, PortID (blobs).</summary>
internal sealed class OcaNetworkMediaEndPointModel : NativeRecord
{
    internal OcaNetworkMediaEndPointType EndPointType;
    /// <summary>
    /// Nested fields start as empty arrays and fresh models, so each one holds a non-null value
    /// before Io visits it.
    /// </summary>
    internal OcaNetworkAddressModel NetworkAddress = new OcaNetworkAddressModel();
    internal byte[] HostID = new byte[0];
    internal OcaNetworkNodeIDModel NodeID = new OcaNetworkNodeIDModel();
    internal OcaNetworkMediaPortIDModel PortID = new OcaNetworkMediaPortIDModel();

    internal override void Io(Ocp1Io io)
    {
        // The order of these calls is the field order of the encoded record, and the same order is
        // used when writing and reading. Moving a line changes the byte layout and breaks decoding
        // of data written before the change.
        io.Enum(ref EndPointType);
        io.Rec(ref NetworkAddress);
        io.Blob(ref HostID);
        io.Rec(ref NodeID);
        io.Rec(ref PortID);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaNetworkMediaEndPoint* ConstructNetworkMediaEndPoint(OcaNetworkMediaEndPoint* block, OcaNetworkMediaEndPoint* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// HostID is cloned so the model does not share the array behind the caller's hostID. The
    /// nested address, node and port models are stored as NativeRecords.Of returns them.
    /// </summary>
    internal static OcaNetworkMediaEndPoint* ConstructNetworkMediaEndPoint(OcaNetworkMediaEndPoint* block, OcaNetworkMediaEndPointType endPointType, OcaNetworkAddress* networkAddress, OcaNetworkHostID* hostID, OcaNetworkNodeID* nodeID, OcaNetworkMediaPortID* portID) { return NativeRecords.Make<OcaNetworkMediaEndPoint>(block, new OcaNetworkMediaEndPointModel { EndPointType = endPointType, NetworkAddress = NativeRecords.Of<OcaNetworkAddressModel>(networkAddress), HostID = (byte[])OcaNetworkHostID.Of(hostID).Clone(), NodeID = NativeRecords.Of<OcaNetworkNodeIDModel>(nodeID), PortID = NativeRecords.Of<OcaNetworkMediaPortIDModel>(portID) }); }
    internal static void DestructNetworkMediaEndPoint(OcaNetworkMediaEndPoint* native) { NativeRecords.Destroy(native); }
    /// <summary>
    /// Casts through the stored byte value, so a stored 3 comes back as the public enum value 3,
    /// whether or not that value has a name.
    /// </summary>
    internal static Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaEndPointType GetNetworkMediaEndPointType(OcaNetworkMediaEndPoint* native) { return (Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaEndPointType)NativeRecords.Of<OcaNetworkMediaEndPointModel>(native).EndPointType; }
    internal static OcaNetworkAddress* GetNetworkMediaEndPointNetworkAddress(OcaNetworkMediaEndPoint* native) { return NativeRecords.New<OcaNetworkAddress>(NativeRecords.Of<OcaNetworkMediaEndPointModel>(native).NetworkAddress); }
    /// <summary>
    /// Clones before wrapping, so the array in the returned block is separate from the model's
    /// HostID and changing it leaves this endpoint untouched.
    /// </summary>
    internal static OcaNetworkHostID* GetNetworkMediaEndPointHostID(OcaNetworkMediaEndPoint* native) { return (OcaNetworkHostID*)NativeHeap.New((object)(byte[])NativeRecords.Of<OcaNetworkMediaEndPointModel>(native).HostID.Clone()); }
    internal static OcaNetworkNodeID* GetNetworkMediaEndPointNodeID(OcaNetworkMediaEndPoint* native) { return NativeRecords.New<OcaNetworkNodeID>(NativeRecords.Of<OcaNetworkMediaEndPointModel>(native).NodeID); }
    internal static OcaNetworkMediaPortID* GetNetworkMediaEndPointPortID(OcaNetworkMediaEndPoint* native) { return NativeRecords.New<OcaNetworkMediaPortID>(NativeRecords.Of<OcaNetworkMediaEndPointModel>(native).PortID); }
    internal static bool NetworkMediaEndPointEquals(OcaNetworkMediaEndPoint* lhs, OcaNetworkMediaEndPoint* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void NetworkMediaEndPointGetObjectData(OcaNetworkMediaEndPoint* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Network.Media
{
    public sealed partial class OcaNetworkMediaEndPoint
    {
        ~OcaNetworkMediaEndPoint()
        {
            // Finalizer path: false follows the dispose pattern for a call that runs without a
            // caller.
            Dispose(false);
        }

        internal unsafe OcaNetworkMediaEndPoint(global::OcaNetworkMediaEndPoint* value)
        {
            // Takes over the given native pointer as is, without copying it.
            m_native = value;
        }

        private unsafe OcaNetworkMediaEndPoint(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Rebuilds a native block and its model from the encoded bytes held in info.
            m_native = NativeRecords.FromStream<global::OcaNetworkMediaEndPoint, OcaNetworkMediaEndPointModel>(info);
        }
    }
}

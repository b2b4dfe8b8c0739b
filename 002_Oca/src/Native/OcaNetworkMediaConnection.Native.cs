/*
 * Provides the native side of a media connection record: ID, label, media port object number,
 * external end point, stream parameters, secure flag, status, error number and priority. Two of
 * these fields are records themselves, so the model nests an end point model and a stream
 * parameters model. NativeMethods moves those nested models in and out of their own native blocks.
 * The constructor takes every field at once, each getter reads one field, and the record is
 * compared, destroyed and written through NativeRecords. The managed class holds the pointer and
 * can be rebuilt from a serialization stream.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaConnection.</summary>
internal struct OcaNetworkMediaConnection
{
    internal IntPtr Model;
}

/// <summary>
/// Declares no members and only gives the stored status a byte-sized type. The status getter casts
/// it to the managed enum of the same name.
/// </summary>
internal enum OcaNetworkConnectionStatus : byte
{
}

/// <summary>OcaNetworkMediaConnection: ID, Label, MediaPortONo, ExternalEndPoint, StreamParameters, Secure, Status (uint8 enum), ErrorNumber, Priority.</summary>
internal sealed class OcaNetworkMediaConnectionModel : NativeRecord
{
    internal ushort ID;
    internal string Label = string.Empty;
    internal uint MediaPortONo;
    /// <summary>
    /// Both nested records start as new models, so a fresh connection always has complete
    /// sub-records to encode.
    /// </summary>
    internal OcaNetworkMediaEndPointModel ExternalEndPoint = new OcaNetworkMediaEndPointModel();
    internal OcaStreamParametersModel StreamParameters = new OcaStreamParametersModel();
    internal bool Secure;
    internal OcaNetworkConnectionStatus Status;
    internal ushort ErrorNumber;
    internal ushort Priority;

    /// <summary>
    /// The order of these calls is the wire layout. The two nested records are encoded in place
    /// between the media port number and the secure flag, and Status goes out through io.Enum as
    /// the enum's byte.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.U16(ref ID);
        io.Str(ref Label);
        io.U32(ref MediaPortONo);
        io.Rec(ref ExternalEndPoint);
        io.Rec(ref StreamParameters);
        io.Bool(ref Secure);
        io.Enum(ref Status);
        io.U16(ref ErrorNumber);
        io.U16(ref Priority);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaNetworkMediaConnection* ConstructNetworkMediaConnection(OcaNetworkMediaConnection* block, OcaNetworkMediaConnection* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// The label is converted with NativeRecords.Str, and the end point and stream parameters
    /// contribute the models that NativeRecords.Of reads from their blocks. Every other argument is
    /// stored as given.
    /// </summary>
    internal static OcaNetworkMediaConnection* ConstructNetworkMediaConnection(OcaNetworkMediaConnection* block, ushort id, OcaString* label, uint mediaPortONo, OcaNetworkMediaEndPoint* externalEndPoint, OcaStreamParameters* streamParameters, bool secure, OcaNetworkConnectionStatus status, ushort errorNumber, ushort priority) { return NativeRecords.Make<OcaNetworkMediaConnection>(block, new OcaNetworkMediaConnectionModel { ID = id, Label = NativeRecords.Str(label), MediaPortONo = mediaPortONo, ExternalEndPoint = NativeRecords.Of<OcaNetworkMediaEndPointModel>(externalEndPoint), StreamParameters = NativeRecords.Of<OcaStreamParametersModel>(streamParameters), Secure = secure, Status = status, ErrorNumber = errorNumber, Priority = priority }); }
    internal static void DestructNetworkMediaConnection(OcaNetworkMediaConnection* native) { NativeRecords.Destroy(native); }
    internal static ushort GetNetworkMediaConnectionID(OcaNetworkMediaConnection* native) { return NativeRecords.Of<OcaNetworkMediaConnectionModel>(native).ID; }
    internal static OcaString* GetNetworkMediaConnectionLabel(OcaNetworkMediaConnection* native) { return NativeRecords.NewStr(NativeRecords.Of<OcaNetworkMediaConnectionModel>(native).Label); }
    internal static uint GetNetworkMediaConnectionMediaPortONo(OcaNetworkMediaConnection* native) { return NativeRecords.Of<OcaNetworkMediaConnectionModel>(native).MediaPortONo; }
    /// <summary>
    /// Sub-records are returned as blocks that NativeRecords.New builds around the nested model,
    /// the same way MethodGetMethodID returns its ID.
    /// </summary>
    internal static OcaNetworkMediaEndPoint* GetNetworkMediaConnectionExternalEndPoint(OcaNetworkMediaConnection* native) { return NativeRecords.New<OcaNetworkMediaEndPoint>(NativeRecords.Of<OcaNetworkMediaConnectionModel>(native).ExternalEndPoint); }
    internal static OcaStreamParameters* GetNetworkMediaConnectionStreamParameters(OcaNetworkMediaConnection* native) { return NativeRecords.New<OcaStreamParameters>(NativeRecords.Of<OcaNetworkMediaConnectionModel>(native).StreamParameters); }
    internal static bool GetNetworkMediaConnectionSecure(OcaNetworkMediaConnection* native) { return NativeRecords.Of<OcaNetworkMediaConnectionModel>(native).Secure; }
    /// <summary>
    /// A plain enum cast performs no range check, so a stored byte with no named member in the
    /// managed enum comes through unchanged.
    /// </summary>
    internal static Oca.Occ.DataTypes.Network.Media.OcaNetworkConnectionStatus GetNetworkMediaConnectionStatus(OcaNetworkMediaConnection* native) { return (Oca.Occ.DataTypes.Network.Media.OcaNetworkConnectionStatus)NativeRecords.Of<OcaNetworkMediaConnectionModel>(native).Status; }
    internal static ushort GetNetworkMediaConnectionErrorNumber(OcaNetworkMediaConnection* native) { return NativeRecords.Of<OcaNetworkMediaConnectionModel>(native).ErrorNumber; }
    internal static ushort GetNetworkMediaConnectionPriority(OcaNetworkMediaConnection* native) { return NativeRecords.Of<OcaNetworkMediaConnectionModel>(native).Priority; }
    internal static bool NetworkMediaConnectionEquals(OcaNetworkMediaConnection* lhs, OcaNetworkMediaConnection* rhs) { return NativeRecords.Equal(lhs, rhs); }
    /// <summary>
    /// Writing goes through NativeRecords.Write, which receives the caller's destination and
    /// writer.
    /// </summary>
    internal static void NetworkMediaConnectionGetObjectData(OcaNetworkMediaConnection* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Network.Media
{
    public sealed partial class OcaNetworkMediaConnection
    {
        ~OcaNetworkMediaConnection()
        {
            Dispose(false);
        }

        internal unsafe OcaNetworkMediaConnection(global::OcaNetworkMediaConnection* value)
        {
            m_native = value;
        }

        private unsafe OcaNetworkMediaConnection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Rebuilds the block, including both nested records, from the serialization entry with
            // NativeRecords.FromStream.
            m_native = NativeRecords.FromStream<global::OcaNetworkMediaConnection, OcaNetworkMediaConnectionModel>(info);
        }
    }
}

/*
 * Backs three managed types with native blocks: OcaStreamConnectorID, OcaStreamID and OcaStream.
 * The two ID types both use OcaStreamIDModel, which holds one byte blob. An OcaStream block holds
 * an OcaStreamModel of eleven fields; two of these are nested ID models and one is a nested
 * OcaStreamParametersModel. UnsafeNativeMethods builds blocks from another block or from managed
 * values, reads each field back, compares and writes records, and frees blocks. The managed
 * classes keep the block in m_native, store it for serialization as encoded bytes under
 * "byteStream", and rebuild it from those bytes in their serialization constructors.
 */
using System;
using System.Runtime.Serialization;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Network.Media;

/// <summary>OcaStreamConnectorID and OcaStreamID: the ID (blob).</summary>
internal sealed class OcaStreamIDModel : NativeRecord
{
    /// <summary>
    /// Starts as an empty array, so the field is never null before a value is set.
    /// </summary>
    internal byte[] Value = new byte[0];

    internal override void Io(Ocp1Io io)
    {
        io.Blob(ref Value);
    }
}

/// <summary>OcaStream: ID, Label, Index, StreamType (uint8 enum), LocalConnectorONo, RemoteConnectorID, Priority, Secure, StreamParameters, ErrorNumber, Status (uint8 enum).</summary>
internal sealed class OcaStreamModel : NativeRecord
{
    /// <summary>
    /// ID and RemoteConnectorID share one model type, so a stream ID and a connector ID each hold
    /// the same single blob.
    /// </summary>
    internal OcaStreamIDModel ID = new OcaStreamIDModel(), RemoteConnectorID = new OcaStreamIDModel();
    internal string Label = string.Empty;
    internal ushort Index, Priority, ErrorNumber;
    internal OcaStreamType StreamType;
    internal uint LocalConnectorONo;
    internal bool Secure;
    internal OcaStreamParametersModel StreamParameters = new OcaStreamParametersModel();
    internal OcaStreamStatus Status;

    internal override void Io(Ocp1Io io)
    {
        // Io follows the field order given in the summary above; moving a call changes the encoded
        // layout of every OcaStream.
        io.Rec(ref ID);
        io.Str(ref Label);
        io.U16(ref Index);
        io.Enum(ref StreamType);
        io.U32(ref LocalConnectorONo);
        io.Rec(ref RemoteConnectorID);
        io.U16(ref Priority);
        io.Bool(ref Secure);
        io.Rec(ref StreamParameters);
        io.U16(ref ErrorNumber);
        io.Enum(ref Status);
    }
}

internal static unsafe partial class UnsafeNativeMethods
{
    /// <summary>
    /// The connector ID entries and the stream ID entries below run the same code over the same
    /// model and differ only in the pointer type.
    /// </summary>
    internal static OcaStreamConnectorID.__Internal* occ_media_streamconnectorid_ctor4(OcaStreamConnectorID.__Internal* source) { return (OcaStreamConnectorID.__Internal*)NativeHeap.New(NativeHeap.Get(source)); }
    /// <summary>
    /// The managed blob's native block comes from op_Implicit, and NativeRecords.Blob takes its
    /// bytes out for the model.
    /// </summary>
    internal static OcaStreamConnectorID.__Internal* occ_media_streamconnectorid_ctor1(Oca.Occ.DataTypes.OcaBlob value) { return (OcaStreamConnectorID.__Internal*)NativeHeap.New(new OcaStreamIDModel { Value = NativeRecords.Blob(value.op_Implicit()) }); }
    internal static global::OcaBlob* occ_media_streamconnectorid_Value(OcaStreamConnectorID.__Internal* native) { return NativeRecords.NewBlob(NativeRecords.Of<OcaStreamIDModel>(native).Value); }
    internal static bool occ_media_streamconnectorid_op_Equal(OcaStreamConnectorID.__Internal* lhs, OcaStreamConnectorID.__Internal* rhs) { return NativeRecords.Equal(lhs, rhs); }

    internal static OcaStreamID.__Internal* occ_media_streamid_ctor4(OcaStreamID.__Internal* source) { return (OcaStreamID.__Internal*)NativeHeap.New(NativeHeap.Get(source)); }
    internal static OcaStreamID.__Internal* occ_media_streamid_ctor1(Oca.Occ.DataTypes.OcaBlob value) { return (OcaStreamID.__Internal*)NativeHeap.New(new OcaStreamIDModel { Value = NativeRecords.Blob(value.op_Implicit()) }); }
    internal static global::OcaBlob* occ_media_streamid_Value(OcaStreamID.__Internal* native) { return NativeRecords.NewBlob(NativeRecords.Of<OcaStreamIDModel>(native).Value); }
    internal static bool occ_media_streamid_op_Equal(OcaStreamID.__Internal* lhs, OcaStreamID.__Internal* rhs) { return NativeRecords.Equal(lhs, rhs); }

    internal static OcaStream.__Internal* occ_media_stream_ctor2(OcaStream.__Internal* source) { return (OcaStream.__Internal*)NativeHeap.New(NativeHeap.Get(source)); }

    internal static OcaStream.__Internal* occ_media_stream_ctor1(OcaStreamID id, Oca.Occ.DataTypes.OcaString label, ushort index, OcaStreamType streamType, uint localConnectorONo, OcaStreamConnectorID remoteConnectorID, ushort priority, OcaBoolean secure, Oca.Occ.DataTypes.Network.Media.OcaStreamParameters streamParameters, ushort errorNumber, OcaStreamStatus status)
    {
        // The nested IDs come from the managed ID objects through their explicit conversion to
        // native pointers, and the parameters through op_Implicit. Label takes the managed string
        // directly, secure goes through its conversion to bool, and the remaining fields are
        // stored as passed.
        return (OcaStream.__Internal*)NativeHeap.New(new OcaStreamModel
        {
            ID = NativeRecords.Of<OcaStreamIDModel>((OcaStreamID.__Internal*)id),
            Label = label.Value,
            Index = index,
            StreamType = streamType,
            LocalConnectorONo = localConnectorONo,
            RemoteConnectorID = NativeRecords.Of<OcaStreamIDModel>((OcaStreamConnectorID.__Internal*)remoteConnectorID),
            Priority = priority,
            Secure = secure,
            StreamParameters = NativeRecords.Of<OcaStreamParametersModel>(streamParameters.op_Implicit()),
            ErrorNumber = errorNumber,
            Status = status,
        });
    }

    /// <summary>
    /// Hands the nested ID model itself to NativeHeap.New as a new OcaStreamID block, without the
    /// NativeRecords.New step that StreamParameters uses below.
    /// </summary>
    internal static OcaStreamID.__Internal* occ_media_stream_ID(OcaStream.__Internal* native) { return (OcaStreamID.__Internal*)NativeHeap.New(NativeRecords.Of<OcaStreamModel>(native).ID); }
    internal static global::OcaString* occ_media_stream_Label(OcaStream.__Internal* native) { return NativeRecords.NewStr(NativeRecords.Of<OcaStreamModel>(native).Label); }
    internal static ushort occ_media_stream_Index(OcaStream.__Internal* native) { return NativeRecords.Of<OcaStreamModel>(native).Index; }
    internal static OcaStreamType occ_media_stream_StreamType(OcaStream.__Internal* native) { return NativeRecords.Of<OcaStreamModel>(native).StreamType; }
    internal static uint occ_media_stream_LocalConnectorONo(OcaStream.__Internal* native) { return NativeRecords.Of<OcaStreamModel>(native).LocalConnectorONo; }
    /// <summary>
    /// Same path as ID above, but for the remote connector's model.
    /// </summary>
    internal static OcaStreamConnectorID.__Internal* occ_media_stream_RemoteConnectorID(OcaStream.__Internal* native) { return (OcaStreamConnectorID.__Internal*)NativeHeap.New(NativeRecords.Of<OcaStreamModel>(native).RemoteConnectorID); }
    internal static ushort occ_media_stream_Priority(OcaStream.__Internal* native) { return NativeRecords.Of<OcaStreamModel>(native).Priority; }
    internal static bool occ_media_stream_Secure(OcaStream.__Internal* native) { return NativeRecords.Of<OcaStreamModel>(native).Secure; }
    /// <summary>
    /// StreamParameters comes back as a new native OcaStreamParameters block through
    /// NativeRecords.New.
    /// </summary>
    internal static global::OcaStreamParameters* occ_media_stream_StreamParameters(OcaStream.__Internal* native) { return NativeRecords.New<global::OcaStreamParameters>(NativeRecords.Of<OcaStreamModel>(native).StreamParameters); }
    internal static ushort occ_media_stream_ErrorNumber(OcaStream.__Internal* native) { return NativeRecords.Of<OcaStreamModel>(native).ErrorNumber; }
    internal static OcaStreamStatus occ_media_stream_Status(OcaStream.__Internal* native) { return NativeRecords.Of<OcaStreamModel>(native).Status; }
    internal static bool occ_media_stream_op_Equal(OcaStream.__Internal* lhs, OcaStream.__Internal* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void occ_media_stream_GetObjectData(OcaStream.__Internal* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }

    /// <summary>Destructs and frees the block.</summary>
    internal static void occ_media_stream_dtor(OcaStream.__Internal* native) { NativeHeap.Delete(native); }
}

namespace Oca.Occ.DataTypes.Network.Media
{
    public partial class OcaStreamConnectorID
    {
        public partial struct __Internal
        {
            internal IntPtr Model;
        }

        internal unsafe OcaStreamConnectorID(__Internal* value)
        {
            // Takes the pointer as given, so from here on the wrapper refers to that block.
            m_native = value;
        }

        protected unsafe OcaStreamConnectorID(SerializationInfo info, StreamingContext context)
        {
            // Decodes one blob from the "byteStream" bytes; the cast throws if that entry is not a
            // byte array.
            m_native = (__Internal*)NativeHeap.New(NativeRecord.Decode<OcaStreamIDModel>((byte[])info.GetValue("byteStream", typeof(byte[]))));
        }

        [System.Security.SecurityCritical]
        public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // A null info is rejected before the block is read.
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            // Encodes the model of m_native into bytes under "byteStream", the key that the
            // serialization constructor above reads back.
            info.AddValue("byteStream", NativeRecords.Of<NativeRecord>(m_native).Encode());
            // Keeps this wrapper reachable until the native model has been read, so it is not
            // collected while m_native is still in use.
            GC.KeepAlive(this);
        }

        private unsafe void NativeDispose()
        {
            // Clearing m_native after the delete leaves the wrapper with no pointer to the freed
            // block.
            NativeHeap.Delete(m_native);
            m_native = null;
        }
    }

    public partial class OcaStreamID
    {
        public partial struct __Internal
        {
            internal IntPtr Model;
        }

        internal unsafe OcaStreamID(__Internal* value)
        {
            m_native = value;
        }

        protected unsafe OcaStreamID(SerializationInfo info, StreamingContext context)
        {
            // Same decoding as OcaStreamConnectorID above, over the same OcaStreamIDModel.
            m_native = (__Internal*)NativeHeap.New(NativeRecord.Decode<OcaStreamIDModel>((byte[])info.GetValue("byteStream", typeof(byte[]))));
        }

        [System.Security.SecurityCritical]
        public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            // Stored under the same key that this class's serialization constructor reads.
            info.AddValue("byteStream", NativeRecords.Of<NativeRecord>(m_native).Encode());
            GC.KeepAlive(this);
        }

        private unsafe void NativeDispose()
        {
            NativeHeap.Delete(m_native);
            // As in OcaStreamConnectorID, clearing the field leaves no pointer to the freed block.
            m_native = null;
        }
    }

    public sealed partial class OcaStream
    {
        public partial struct __Internal
        {
            internal IntPtr Model;
        }

        internal unsafe OcaStream(__Internal* value)
        {
            // Takes the pointer as given, so from here on the wrapper refers to that block.
            m_native = value;
        }

        private unsafe OcaStream(SerializationInfo info, StreamingContext context)
        {
            // Decodes the full eleven-field record, nested IDs and parameters included, from
            // "byteStream"; the cast throws if that entry is not a byte array.
            m_native = (__Internal*)NativeHeap.New(NativeRecord.Decode<OcaStreamModel>((byte[])info.GetValue("byteStream", typeof(byte[]))));
        }
    }
}

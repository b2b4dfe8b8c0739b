/*
 * Keeps a media connection's secure flag, nested stream parameter record, one-byte cast mode and
 * channel count in OcaMediaConnectionModel behind an IntPtr. Module1 holds its flat functions
 * under short names. fus builds a record by copy or from fields, and fut destroys one. fuu through
 * fux each read one field, fuy compares two records and fva writes one. The sink and source
 * connector models each embed one of these models as their Connection field.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Network.MediaConnection.OcaMediaConnection.</summary>
internal struct OcaMediaConnection
{
    internal IntPtr Model;
}

/// <summary>
/// Byte-backed to match the uint8 cast mode in the model summary; fuw casts its raw value to the
/// public enum of the same name.
/// </summary>
internal enum OcaMediaStreamCastMode : byte
{
}

/// <summary>OcaMediaConnection: Secure (boolean), StreamParameters (blob), StreamCastMode (uint8 enum), StreamChannelCount (uint16).</summary>
internal sealed class OcaMediaConnectionModel : NativeRecord
{
    internal bool Secure;
    internal OcaMediaStreamParametersModel StreamParameters = new OcaMediaStreamParametersModel();
    internal OcaMediaStreamCastMode StreamCastMode;
    internal ushort StreamChannelCount;

    internal override void Io(Ocp1Io io)
    {
        io.Bool(ref Secure);
        io.Rec(ref StreamParameters);
        io.Enum(ref StreamCastMode);
        io.U16(ref StreamChannelCount);
    }
}

internal unsafe partial class Module1
{
    internal static OcaMediaConnection* fus(OcaMediaConnection* block, OcaMediaConnection* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// The stream parameters pointer is resolved to its model with NativeRecords.Of, and the other
    /// three values are stored as given.
    /// </summary>
    internal static OcaMediaConnection* fus(OcaMediaConnection* block, bool secure, OcaMediaStreamParameters* streamParameters, OcaMediaStreamCastMode streamCastMode, ushort streamChannelCount) { return NativeRecords.Make<OcaMediaConnection>(block, new OcaMediaConnectionModel { Secure = secure, StreamParameters = NativeRecords.Of<OcaMediaStreamParametersModel>(streamParameters), StreamCastMode = streamCastMode, StreamChannelCount = streamChannelCount }); }
    internal static void fut(OcaMediaConnection* native) { NativeRecords.Destroy(native); }
    internal static bool fuu(OcaMediaConnection* native) { return NativeRecords.Of<OcaMediaConnectionModel>(native).Secure; }
    internal static OcaMediaStreamParameters* fuv(OcaMediaConnection* native) { return NativeRecords.New<OcaMediaStreamParameters>(NativeRecords.Of<OcaMediaConnectionModel>(native).StreamParameters); }
    /// <summary>
    /// This is a straight numeric cast, so a stored value of 2 comes out as public value 2.
    /// </summary>
    internal static Oca.Occ.DataTypes.Network.MediaConnection.OcaMediaStreamCastMode fuw(OcaMediaConnection* native) { return (Oca.Occ.DataTypes.Network.MediaConnection.OcaMediaStreamCastMode)NativeRecords.Of<OcaMediaConnectionModel>(native).StreamCastMode; }
    internal static ushort fux(OcaMediaConnection* native) { return NativeRecords.Of<OcaMediaConnectionModel>(native).StreamChannelCount; }
    internal static bool fuy(OcaMediaConnection* lhs, OcaMediaConnection* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void fva(OcaMediaConnection* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Network.MediaConnection
{
    public sealed partial class OcaMediaConnection
    {
        ~OcaMediaConnection()
        {
            Dispose(false);
        }

        internal unsafe OcaMediaConnection(global::OcaMediaConnection* value)
        {
            m_native = value;
        }

        private unsafe OcaMediaConnection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaMediaConnection, OcaMediaConnectionModel>(info);
        }
    }
}

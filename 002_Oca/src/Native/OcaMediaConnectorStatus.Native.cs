/*
 * Holds a media connector's status, a connector ID, a one-byte state and an error code, in
 * OcaMediaConnectorStatusModel behind an IntPtr. In Module1, fvc builds a record by copy or from
 * the three values, and fvd destroys it. fve through fvg read the fields, fvh compares two records
 * and fvj writes one through an IOcaWriter.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Network.MediaConnector.OcaMediaConnectorStatus.</summary>
internal struct OcaMediaConnectorStatus
{
    internal IntPtr Model;
}

/// <summary>
/// Byte-backed to match the uint8 state in the model summary; fvf maps it to the public enum by
/// numeric cast alone.
/// </summary>
internal enum OcaMediaConnectorState : byte
{
}

/// <summary>OcaMediaConnectorStatus: ConnectorID (uint16), State (uint8 enum), ErrorCode (uint16).</summary>
internal sealed class OcaMediaConnectorStatusModel : NativeRecord
{
    internal ushort ConnectorID;
    internal OcaMediaConnectorState State;
    internal ushort ErrorCode;

    internal override void Io(Ocp1Io io)
    {
        io.U16(ref ConnectorID);
        // State goes through io.Enum between the two 16-bit fields, and the order of these three
        // calls is the encoded order.
        io.Enum(ref State);
        io.U16(ref ErrorCode);
    }
}

internal unsafe partial class Module1
{
    internal static OcaMediaConnectorStatus* fvc(OcaMediaConnectorStatus* block, OcaMediaConnectorStatus* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// The three values are stored without checks, so any state value and any error code, including
    /// 0, are accepted as given.
    /// </summary>
    internal static OcaMediaConnectorStatus* fvc(OcaMediaConnectorStatus* block, ushort connectorID, OcaMediaConnectorState state, ushort errorCode) { return NativeRecords.Make<OcaMediaConnectorStatus>(block, new OcaMediaConnectorStatusModel { ConnectorID = connectorID, State = state, ErrorCode = errorCode }); }
    internal static void fvd(OcaMediaConnectorStatus* native) { NativeRecords.Destroy(native); }
    internal static ushort fve(OcaMediaConnectorStatus* native) { return NativeRecords.Of<OcaMediaConnectorStatusModel>(native).ConnectorID; }
    internal static Oca.Occ.DataTypes.Network.MediaConnector.OcaMediaConnectorState fvf(OcaMediaConnectorStatus* native) { return (Oca.Occ.DataTypes.Network.MediaConnector.OcaMediaConnectorState)NativeRecords.Of<OcaMediaConnectorStatusModel>(native).State; }
    internal static ushort fvg(OcaMediaConnectorStatus* native) { return NativeRecords.Of<OcaMediaConnectorStatusModel>(native).ErrorCode; }
    internal static bool fvh(OcaMediaConnectorStatus* lhs, OcaMediaConnectorStatus* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void fvj(OcaMediaConnectorStatus* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Network.MediaConnector
{
    public sealed partial class OcaMediaConnectorStatus
    {
        ~OcaMediaConnectorStatus()
        {
            Dispose(false);
        }

        internal unsafe OcaMediaConnectorStatus(global::OcaMediaConnectorStatus* value)
        {
            m_native = value;
        }

        private unsafe OcaMediaConnectorStatus(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaMediaConnectorStatus, OcaMediaConnectorStatusModel>(info);
        }
    }
}

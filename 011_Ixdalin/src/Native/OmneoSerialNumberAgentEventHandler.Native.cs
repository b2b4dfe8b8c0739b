/*
 * Relays a serial-number agent's native change callback as a SerialNumberChanged event, passing
 * the string pointer as an IntPtr; the constructor calls OmneoMethodIDs.Ensure first.
 */
namespace Ixdalin.Omneo.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoSerialNumberAgentEventHandler
    {
        public OmneoSerialNumberAgentEventHandler(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role)
        {
            OmneoMethodIDs.Ensure();
        }

        internal unsafe void OnSerialNumberChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* serialNumber, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
        {
            // The string is not decoded here; its address goes to Raise along with the session,
            // context and emitter.
            OcaEventRaise.Raise(this, "SerialNumberChanged", sessionID, (System.IntPtr)context, emitterONo, (System.IntPtr)serialNumber, changeType);
        }
    }
}

/*
 * Builds the terminal agent's event handler and turns the native CommandResponse callback into a
 * managed event through OcaEventRaise, with the context and response pointers passed as IntPtr.
 */
namespace Ixdalin.Omneo.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoTerminalAgentEventHandler
    {
        public OmneoTerminalAgentEventHandler(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role)
        {
            // OmneoMethodIDs.Ensure runs on every construction, before this handler can raise any
            // event.
            OmneoMethodIDs.Ensure();
        }

        internal unsafe void OnCommandResponse(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* response)
        {
            OcaEventRaise.Raise(this, "CommandResponse", sessionID, (System.IntPtr)context, emitterONo, (System.IntPtr)response);
        }
    }
}

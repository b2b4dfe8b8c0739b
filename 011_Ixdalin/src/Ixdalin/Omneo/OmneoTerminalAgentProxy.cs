/*
 * A client proxy that sends a text command to a terminal agent through native calls and returns
 * the native OcaStatus. ExecuteTerminalCommand rejects null, converts the command, and keeps both
 * the command and the proxy alive across the call. EndExecuteTerminalCommand passes a handle
 * through unchecked.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;




namespace Ixdalin.Omneo
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies;
    using Oca.Occ.Proxies.Agents;
    using Oca.Occ.Proxies.Agents.Events;
    using Oca.Occ.Proxies.Events;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;

    public partial class OmneoTerminalAgentProxy : OcaAgentProxy
    {
        ///
        /// <replaces_original_docs />
        ///
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OmneoTerminalAgentProxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

        ///
        /// <replaces_original_docs />
        ///
//        ordinary methods

        public OcaStatus ExecuteTerminalCommand(OcaString command)
        {
            // Null throws ArgumentNullException before the native call, but an empty command is
            // not rejected here.
            if(command == null)
            {
                throw new ArgumentNullException("command");
            }
            unsafe {
            OcaStatus RESULT = Omneo_Module1.OmneoTerminalAgentProxy_ExecuteTerminalCommand(this.Native, command.op_Implicit());
            // Without these calls, the command or the proxy could be collected while the native
            // call still uses their converted forms.
            GC.KeepAlive(command);
            GC.KeepAlive(this);
            return (OcaStatus)RESULT;
            }
        }

        public OcaStatus EndExecuteTerminalCommand(OcaUint32 handle)
        {
            unsafe {
            // The status is returned as the native side reports it, and this method neither checks
            // nor releases the handle.
            OcaStatus RESULT = Omneo_Module1.OmneoTerminalAgentProxy_EndExecuteTerminalCommand(this.Native, handle);
            GC.KeepAlive(this);
            return (OcaStatus)RESULT;
            }
        }

#region events
        protected OmneoTerminalAgentProxy(IOcaCommandHandlerController controller)
            : base(controller)
        {
        }
#endregion
    }
}

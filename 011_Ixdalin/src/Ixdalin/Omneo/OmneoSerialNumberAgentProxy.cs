/*
 * A client proxy that sends a set-serial-number command to a remote agent through native calls.
 * SetSerialNumber validates and converts its argument, then calls the native module.
 * EndSetSerialNumber passes a handle straight through. Both return the native OcaStatus without
 * interpreting it.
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

    public partial class OmneoSerialNumberAgentProxy : OcaAgentProxy
    {
        ///
        /// <replaces_original_docs />
        ///
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OmneoSerialNumberAgentProxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

        ///
        /// <replaces_original_docs />
        ///
//        ordinary methods

        public OcaStatus SetSerialNumber(OcaString serialNumber)
        {
            // Null is rejected before any native call, so nothing is sent to the agent in that
            // case.
            if(serialNumber == null)
            {
                throw new ArgumentNullException("serialNumber");
            }
            unsafe {
            OcaStatus RESULT = Omneo_Module1.OmneoSerialNumberAgentProxy_SetSerialNumber(this.Native, serialNumber.op_Implicit());
            // KeepAlive keeps serialNumber and the proxy reachable until the native call has
            // returned. Without it, the garbage collector could finalize them while the native
            // side still uses their converted forms.
            GC.KeepAlive(serialNumber);
            GC.KeepAlive(this);
            return (OcaStatus)RESULT;
            }
        }

        public OcaStatus EndSetSerialNumber(OcaUint32 handle)
        {
            unsafe {
            // The handle is not checked, and whatever value the caller holds is given to the
            // native side.
            OcaStatus RESULT = Omneo_Module1.OmneoSerialNumberAgentProxy_EndSetSerialNumber(this.Native, handle);
            GC.KeepAlive(this);
            return (OcaStatus)RESULT;
            }
        }

#region events
        protected OmneoSerialNumberAgentProxy(IOcaCommandHandlerController controller)
            : base(controller)
        {
        }
#endregion
    }
}

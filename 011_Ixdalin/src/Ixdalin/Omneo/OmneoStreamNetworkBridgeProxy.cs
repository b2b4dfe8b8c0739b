/*
 * A client proxy for a stream-network bridge: each public method calls one native function on
 * this.Native and returns its OcaStatus. StartSending and StopSending take a receiver address,
 * which is null-checked and converted with op_Implicit before the call. StopReceiving and the End…
 * methods take only value arguments. After each native call, GC.KeepAlive keeps the managed
 * arguments and the proxy reachable until the call has returned.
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
    using Oca.Ocp1;

    public partial class OmneoStreamNetworkBridgeProxy : OcaStreamNetworkProxy
    {
        ///
        /// <replaces_original_docs />
        ///
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OmneoStreamNetworkBridgeProxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

        ///
        /// <replaces_original_docs />
        ///
//        ordinary methods

        public OcaStatus StartSending(Ocp1NetworkAddress receiverAddress, 
                                               OcaONo channel, 
                                               OcaUint8 pinIndex)
        {
            // A null address throws before the native call. channel and pinIndex are value types
            // and pass unchecked, so any pin index from 0 to 255 reaches the native side.
            if(receiverAddress == null)
            {
                throw new ArgumentNullException("receiverAddress");
            }
            unsafe {
            // The address is converted to its native form inline, and this.Native identifies the
            // proxy on the native side.
            OcaStatus RESULT = Omneo_Module1.OmneoStreamNetworkBridgeProxy_StartSending(this.Native, receiverAddress.op_Implicit(), channel, pinIndex);
            // Only the converted form was passed, so the address object must stay reachable until
            // the native call finishes.
            GC.KeepAlive(receiverAddress);
            GC.KeepAlive(this);
            return (OcaStatus)RESULT;
            }
        }

        public OcaStatus EndStartSending(OcaUint32 handle)
        {
            unsafe {
            OcaStatus RESULT = Omneo_Module1.OmneoStreamNetworkBridgeProxy_EndStartSending(this.Native, handle);
            GC.KeepAlive(this);
            return (OcaStatus)RESULT;
            }
        }

        /// <summary>
        /// Unlike StartSending, StopSending identifies the stream by receiver address and channel
        /// only and takes no pin index.
        /// </summary>
        public OcaStatus StopSending(Ocp1NetworkAddress receiverAddress, 
                                              OcaONo channel)
        {
            if(receiverAddress == null)
            {
                throw new ArgumentNullException("receiverAddress");
            }
            unsafe {
            OcaStatus RESULT = Omneo_Module1.OmneoStreamNetworkBridgeProxy_StopSending(this.Native, receiverAddress.op_Implicit(), channel);
            GC.KeepAlive(receiverAddress);
            GC.KeepAlive(this);
            return (OcaStatus)RESULT;
            }
        }

        public OcaStatus EndStopSending(OcaUint32 handle)
        {
            unsafe {
            OcaStatus RESULT = Omneo_Module1.OmneoStreamNetworkBridgeProxy_EndStopSending(this.Native, handle);
            GC.KeepAlive(this);
            return (OcaStatus)RESULT;
            }
        }

        /// <summary>
        /// This method takes only value arguments, so there is no null check and only the proxy
        /// itself is kept alive.
        /// </summary>
        public OcaStatus StopReceiving(OcaONo channel)
        {
            unsafe {
            OcaStatus RESULT = Omneo_Module1.OmneoStreamNetworkBridgeProxy_StopReceiving(this.Native, channel);
            GC.KeepAlive(this);
            return (OcaStatus)RESULT;
            }
        }

        public OcaStatus EndStopReceiving(OcaUint32 handle)
        {
            unsafe {
            OcaStatus RESULT = Omneo_Module1.OmneoStreamNetworkBridgeProxy_EndStopReceiving(this.Native, handle);
            GC.KeepAlive(this);
            return (OcaStatus)RESULT;
            }
        }

        /// <summary>
        /// These three End methods share the shape of EndStartSending: the handle is passed through
        /// unchecked, and the native status is returned as reported.
        /// </summary>
        public OcaStatus EndStartSendingSecure(OcaUint32 handle)
        {
            unsafe {
            OcaStatus RESULT = Omneo_Module1.OmneoStreamNetworkBridgeProxy_EndStartSendingSecure(this.Native, handle);
            GC.KeepAlive(this);
            return (OcaStatus)RESULT;
            }
        }

        public OcaStatus EndStartSendingMulti(OcaUint32 handle)
        {
            unsafe {
            OcaStatus RESULT = Omneo_Module1.OmneoStreamNetworkBridgeProxy_EndStartSendingMulti(this.Native, handle);
            GC.KeepAlive(this);
            return (OcaStatus)RESULT;
            }
        }

        public OcaStatus EndStartSendingSecureMulti(OcaUint32 handle)
        {
            unsafe {
            OcaStatus RESULT = Omneo_Module1.OmneoStreamNetworkBridgeProxy_EndStartSendingSecureMulti(this.Native, handle);
            GC.KeepAlive(this);
            return (OcaStatus)RESULT;
            }
        }

#region events
        protected OmneoStreamNetworkBridgeProxy(IOcaCommandHandlerController controller)
            : base(controller)
        {
        }
#endregion
    }
}

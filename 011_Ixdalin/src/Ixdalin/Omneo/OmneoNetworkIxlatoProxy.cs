/*
 * Client proxy adding flow, latency and line-input operations to OcaNetworkIxlatoProxy. Each
 * method passes Native and its argument to the matching NativeMethods32 function, keeps the proxy
 * alive past the call and returns the OcaStatus untouched. DeleteDirectFlow, SetTxLatency and
 * SetAudioLineInputMux have EndDelete/EndSet partners that take an OcaUint32 handle.
 * EndModifyLocalFlow, EndModifySinkFlow and EndModifySourceFlow take only such a handle. No method
 * checks its arguments or the returned status.
 */
using System;

namespace Ixdalin.Omneo
{
    using Oca;
    using Oca.Ocf;
    using Oca.Ocf.Interfaces;
    using Oca.Occ;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies;
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.Proxies.Agents;
    using Ixdalin.Omneo.DataTypes.Network;
    using HostInterface = Oca.HostInterface.Interfaces.OcfHostInterface;

    public partial class OmneoNetworkIxlatoProxy : OcaNetworkIxlatoProxy
    {
        /// <summary>
        /// Protected, so only derived classes supply the command handler controller that the base
        /// proxy is built with.
        /// </summary>
        protected OmneoNetworkIxlatoProxy(IOcaCommandHandlerController controller) : base(controller)
        {
        }

        /// <summary>
        /// Obsolete path that takes the controller from DirectorInstance.Director and chains to the
        /// constructor accepting it with the session ID and target object number.
        /// </summary>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OmneoNetworkIxlatoProxy(OcaSessionID sessionID, OcaONo targetONo) : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

        /// <summary>
        /// flowId is a 16-bit key, the same OcaUint16 type that keys the Flows dictionaries of the
        /// direct and local flow change events.
        /// </summary>
        public unsafe OcaStatus DeleteDirectFlow(OcaUint16 flowId)
        {
            OcaStatus retVal = NativeMethods32.OmneoNetworkIxlatoProxy_DeleteDirectFlow(Native, flowId);
            GC.KeepAlive(this);
            return retVal;
        }

        public unsafe OcaStatus EndDeleteDirectFlow(OcaUint32 handle)
        {
            OcaStatus retVal = NativeMethods32.OmneoNetworkIxlatoProxy_EndDeleteDirectFlow(Native, handle);
            GC.KeepAlive(this);
            return retVal;
        }

        /// <summary>
        /// Takes only a handle. No flow data passes through this method.
        /// </summary>
        public unsafe OcaStatus EndModifyLocalFlow(OcaUint32 handle)
        {
            OcaStatus retVal = NativeMethods32.OmneoNetworkIxlatoProxy_EndModifyLocalFlow(Native, handle);
            GC.KeepAlive(this);
            return retVal;
        }

        public unsafe OcaStatus EndModifySinkFlow(OcaUint32 handle)
        {
            OcaStatus retVal = NativeMethods32.OmneoNetworkIxlatoProxy_EndModifySinkFlow(Native, handle);
            GC.KeepAlive(this);
            return retVal;
        }

        public unsafe OcaStatus EndModifySourceFlow(OcaUint32 handle)
        {
            OcaStatus retVal = NativeMethods32.OmneoNetworkIxlatoProxy_EndModifySourceFlow(Native, handle);
            GC.KeepAlive(this);
            return retVal;
        }

        /// <summary>
        /// Takes an OcaTimeInterval, the type that the TxLatencyChanged args report as Txlatency.
        /// </summary>
        public unsafe OcaStatus SetTxLatency(OcaTimeInterval txLatency)
        {
            OcaStatus retVal = NativeMethods32.OmneoNetworkIxlatoProxy_SetTxLatency(Native, txLatency);
            GC.KeepAlive(this);
            return retVal;
        }

        public unsafe OcaStatus EndSetTxLatency(OcaUint32 handle)
        {
            OcaStatus retVal = NativeMethods32.OmneoNetworkIxlatoProxy_EndSetTxLatency(Native, handle);
            GC.KeepAlive(this);
            return retVal;
        }

        /// <summary>
        /// Forwards the OmneoAudioLineInputMux value as given. The matching change event exposes
        /// the same type through its Mux property.
        /// </summary>
        public unsafe OcaStatus SetAudioLineInputMux(OmneoAudioLineInputMux mux)
        {
            OcaStatus retVal = NativeMethods32.OmneoNetworkIxlatoProxy_SetAudioLineInputMux(Native, mux);
            GC.KeepAlive(this);
            return retVal;
        }

        public unsafe OcaStatus EndSetAudioLineInputMux(OcaUint32 handle)
        {
            OcaStatus retVal = NativeMethods32.OmneoNetworkIxlatoProxy_EndSetAudioLineInputMux(Native, handle);
            GC.KeepAlive(this);
            return retVal;
        }
    }
}

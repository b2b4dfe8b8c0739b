/*
 * Client proxy for an ST 2110 media transport network object. Each public method passes the base
 * proxy's Native handle and its own arguments to a same-named NativeMethods32 function and returns
 * that call's OcaStatus unchanged. The setters come in pairs, Set… and EndSet…, where the second
 * takes an OcaUint32 handle. SetMultiple sends prefix, port, frames per packet and latency in one
 * call alongside a parameter mask. No method checks its arguments or the returned status, so any
 * value in the range of its type is sent as given and callers must inspect the status themselves.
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
    using Oca.Occ.Proxies.Networks;
    using Oca.Occ.Proxies.Networks.Events;
    using HostInterface = Oca.HostInterface.Interfaces.OcfHostInterface;

    public partial class OmneoMediaTransportNetworkSt2110Proxy : OcaMediaTransportNetworkProxy
    {
        /// <summary>
        /// Protected, so only derived classes pass in the command handler controller that the base
        /// proxy is built with.
        /// </summary>
        protected OmneoMediaTransportNetworkSt2110Proxy(IOcaCommandHandlerController controller) : base(controller)
        {
        }

        /// <summary>
        /// Obsolete path. It takes the controller from DirectorInstance.Director and chains to the
        /// constructor that accepts it together with the session ID and target object number.
        /// </summary>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OmneoMediaTransportNetworkSt2110Proxy(OcaSessionID sessionID, OcaONo targetONo) : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

        public unsafe OcaStatus SetSt2110Enabled(OcaBoolean enabled)
        {
            // Native is the base proxy's handle to the underlying object. The flag is forwarded as
            // is.
            OcaStatus retVal = NativeMethods32.OmneoMediaTransportNetworkSt2110Proxy_SetSt2110Enabled(Native, enabled);
            // Keeps this proxy reachable until the native call has returned, so it cannot be
            // collected or finalized while that call still uses the Native value read from it.
            // Every method in this class repeats the same step.
            GC.KeepAlive(this);
            return retVal;
        }

        /// <summary>
        /// The handle comes from the caller. This method neither checks it nor ties it to an
        /// earlier SetSt2110Enabled.
        /// </summary>
        public unsafe OcaStatus EndSetSt2110Enabled(OcaUint32 handle)
        {
            OcaStatus retVal = NativeMethods32.OmneoMediaTransportNetworkSt2110Proxy_EndSetSt2110Enabled(Native, handle);
            GC.KeepAlive(this);
            return retVal;
        }

        /// <summary>
        /// The prefix is a full 32-bit value and is not range-checked here.
        /// </summary>
        public unsafe OcaStatus SetAddressPrefix(OcaUint32 prefix)
        {
            OcaStatus retVal = NativeMethods32.OmneoMediaTransportNetworkSt2110Proxy_SetAddressPrefix(Native, prefix);
            GC.KeepAlive(this);
            return retVal;
        }

        public unsafe OcaStatus EndSetAddressPrefix(OcaUint32 handle)
        {
            OcaStatus retVal = NativeMethods32.OmneoMediaTransportNetworkSt2110Proxy_EndSetAddressPrefix(Native, handle);
            GC.KeepAlive(this);
            return retVal;
        }

        /// <summary>
        /// The port is 16-bit, so 0 to 65535 is accepted, while the paired EndSetDestinationPort
        /// still takes a 32-bit handle like the other End methods.
        /// </summary>
        public unsafe OcaStatus SetDestinationPort(OcaUint16 port)
        {
            OcaStatus retVal = NativeMethods32.OmneoMediaTransportNetworkSt2110Proxy_SetDestinationPort(Native, port);
            GC.KeepAlive(this);
            return retVal;
        }

        public unsafe OcaStatus EndSetDestinationPort(OcaUint32 handle)
        {
            OcaStatus retVal = NativeMethods32.OmneoMediaTransportNetworkSt2110Proxy_EndSetDestinationPort(Native, handle);
            GC.KeepAlive(this);
            return retVal;
        }

        /// <summary>
        /// The packet time is given as a frame count per packet, the same unit that the
        /// transmit-packet-time event args carry in FramesPerPacket.
        /// </summary>
        public unsafe OcaStatus SetTransmitFlowPacketTime(OcaUint16 framesPerPacket)
        {
            OcaStatus retVal = NativeMethods32.OmneoMediaTransportNetworkSt2110Proxy_SetTransmitFlowPacketTime(Native, framesPerPacket);
            GC.KeepAlive(this);
            return retVal;
        }

        public unsafe OcaStatus EndSetTransmitFlowPacketTime(OcaUint32 handle)
        {
            OcaStatus retVal = NativeMethods32.OmneoMediaTransportNetworkSt2110Proxy_EndSetTransmitFlowPacketTime(Native, handle);
            GC.KeepAlive(this);
            return retVal;
        }

        /// <summary>
        /// The latency here is a plain OcaUint32, unlike the OcaTimeInterval that SetTxLatency uses
        /// on the network proxy.
        /// </summary>
        public unsafe OcaStatus SetReceiveLatency(OcaUint32 latency)
        {
            OcaStatus retVal = NativeMethods32.OmneoMediaTransportNetworkSt2110Proxy_SetReceiveLatency(Native, latency);
            GC.KeepAlive(this);
            return retVal;
        }

        public unsafe OcaStatus EndSetReceiveLatency(OcaUint32 handle)
        {
            OcaStatus retVal = NativeMethods32.OmneoMediaTransportNetworkSt2110Proxy_EndSetReceiveLatency(Native, handle);
            GC.KeepAlive(this);
            return retVal;
        }

        /// <summary>
        /// The mask travels with all four values, and the signature requires a value for each. The
        /// argument order must match the native function: port and framesPerPacket are both
        /// OcaUint16, so swapping them would still compile. The enabled flag has no slot here and
        /// goes through SetSt2110Enabled.
        /// </summary>
        public unsafe OcaStatus SetMultiple(OcaParameterMask mask, OcaUint32 prefix, OcaUint16 port, OcaUint16 framesPerPacket, OcaUint32 latency)
        {
            OcaStatus retVal = NativeMethods32.OmneoMediaTransportNetworkSt2110Proxy_SetMultiple(Native, mask, prefix, port, framesPerPacket, latency);
            GC.KeepAlive(this);
            return retVal;
        }

        /// <summary>
        /// Completes a SetMultiple by handle and returns the native status unchanged.
        /// </summary>
        public unsafe OcaStatus EndSetMultiple(OcaUint32 handle)
        {
            OcaStatus retVal = NativeMethods32.OmneoMediaTransportNetworkSt2110Proxy_EndSetMultiple(Native, handle);
            GC.KeepAlive(this);
            return retVal;
        }
    }
}

/*
 * Declares the native handles for the signal channel bridge proxy and its connection-list event,
 * together with the managed proxy and event handler built on them. The proxy's four operations all
 * go through Bridge. Bridge issues a named NetworkSignalChannelBridge call and returns the raw
 * status byte. The End methods pass a call handle to OcaProxyNative.End and return its status byte
 * in the same way. The event handler forwards BridgeConnectionsChanged to OcaEventRaise, with the
 * host list still held as a native pointer.
 */
using System;

internal struct OmneoNetworkSignalChannelBridgeProxy
{
    internal IntPtr Model;
}

/// <summary>The bridge connections (a list of host names) as an event delivers them; its model is an object[] of strings.</summary>
internal struct OmneoNetworkSignalChannelBridgeProxyOcaStringList
{
    internal IntPtr Model;
}

namespace Ixdalin.Omneo
{
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoNetworkSignalChannelBridgeProxy
    {
        public unsafe OmneoNetworkSignalChannelBridgeProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            // A failure while creating the native proxy disposes the base part before rethrowing,
            // as the other proxies here do.
            try
            {
                Native = OmneoAgentProxyNative.New<global::OmneoNetworkSignalChannelBridgeProxy>(controller, sessionID, targetONo);
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Arguments travel as a params array in the order the device reads them: the address
        /// pointer first, then the port and pin as raw values.
        /// </summary>
        private static unsafe byte Bridge(global::OmneoNetworkSignalChannelBridgeProxy* p, string method, params object[] args) { return OcaProxyNative.Call(p, OmneoMethodIDs.NetworkSignalChannelBridge, method, args).Value; }
        private static unsafe byte OmneoNetworkSignalChannelBridgeProxy_StartSending(global::OmneoNetworkSignalChannelBridgeProxy* p, global::Ocp1NetworkAddress* host, OcaUint8 pinIndex) { return Bridge(p, "StartSending", (IntPtr)host, (byte)pinIndex); }
        /// <summary>
        /// The port is unwrapped to ushort and the pin to byte, so the boxed values have the widths
        /// the device reads: uint16, then uint8.
        /// </summary>
        private static unsafe byte OmneoNetworkSignalChannelBridgeProxy_StartReceiving(global::OmneoNetworkSignalChannelBridgeProxy* p, global::Ocp1NetworkAddress* host, OcaUint16 port, OcaUint8 pinIndex) { return Bridge(p, "StartReceiving", (IntPtr)host, (ushort)port, (byte)pinIndex); }
        private static unsafe byte OmneoNetworkSignalChannelBridgeProxy_StopSending(global::OmneoNetworkSignalChannelBridgeProxy* p, global::Ocp1NetworkAddress* host) { return Bridge(p, "StopSending", (IntPtr)host); }
        /// <summary>
        /// Takes no arguments: a bridge receives from at most one host, so stopping needs no
        /// address.
        /// </summary>
        private static unsafe byte OmneoNetworkSignalChannelBridgeProxy_StopReceiving(global::OmneoNetworkSignalChannelBridgeProxy* p) { return Bridge(p, "StopReceiving"); }
        /// <summary>
        /// The End methods differ only in name; each returns the status of whichever call the
        /// handle belongs to.
        /// </summary>
        private static unsafe byte OmneoNetworkSignalChannelBridgeProxy_EndStartSending(global::OmneoNetworkSignalChannelBridgeProxy* p, uint handle) { return OcaProxyNative.End(p, handle).Value; }
        private static unsafe byte OmneoNetworkSignalChannelBridgeProxy_EndStartReceiving(global::OmneoNetworkSignalChannelBridgeProxy* p, uint handle) { return OcaProxyNative.End(p, handle).Value; }
        private static unsafe byte OmneoNetworkSignalChannelBridgeProxy_EndStopSending(global::OmneoNetworkSignalChannelBridgeProxy* p, uint handle) { return OcaProxyNative.End(p, handle).Value; }
        private static unsafe byte OmneoNetworkSignalChannelBridgeProxy_EndStopReceiving(global::OmneoNetworkSignalChannelBridgeProxy* p, uint handle) { return OcaProxyNative.End(p, handle).Value; }
    }
}

namespace Ixdalin.Omneo.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoNetworkSignalChannelBridgeEventHandler
    {
        public OmneoNetworkSignalChannelBridgeEventHandler(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role)
        {
            OmneoMethodIDs.Ensure();
        }

        internal unsafe void OnBridgeConnectionsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OmneoNetworkSignalChannelBridgeProxyOcaStringList* bridgeHosts, global::OcaPropertyChangeType changeType)
        {
            // The host list pointer goes out as an IntPtr; per the struct above, its model is an
            // object array of strings.
            OcaEventRaise.Raise(this, "BridgeConnectionsChanged", sessionID, (IntPtr)context, emitterONo, (IntPtr)bridgeHosts, changeType);
        }
    }
}

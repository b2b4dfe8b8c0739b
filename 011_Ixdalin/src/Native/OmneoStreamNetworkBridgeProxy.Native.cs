/*
 * Connects the stream network bridge proxy to native calls. The Module1 call entry points convert
 * their OCA wrapper arguments to plain integers and pointers and forward them by method name to
 * OcaProxyNative under the StreamNetworkBridge method IDs. The End entry points hand their handle
 * to OcaProxyNative.End. The managed proxy's constructor creates its native block through
 * OmneoAgentProxyNative and disposes the base if that throws.
 */
using System;

internal struct OmneoStreamNetworkBridgeProxy
{
    internal IntPtr Model;
}

internal static unsafe partial class Omneo_Module1
{
    /// <summary>
    /// StartSending, StopSending and StopReceiving all go through here, so all three resolve
    /// against the same StreamNetworkBridge method IDs; args keep the order the caller gives.
    /// </summary>
    private static OcaProxyStatus Bridge(void* p, string method, params object[] args) { return OcaProxyNative.Call(p, OmneoMethodIDs.StreamNetworkBridge, method, args); }

    internal static OcaProxyStatus OmneoStreamNetworkBridgeProxy_StartSending(void* p, void* receiverAddress, Oca.Occ.DataTypes.Framework.OcaONo channel, Oca.Occ.DataTypes.OcaUint8 pinIndex)
    {
        // The address stays a raw pointer, while channel and pin are cast to uint and byte before
        // they are boxed into the params array.
        return Bridge(p, "StartSending", (IntPtr)receiverAddress, (uint)channel, (byte)pinIndex);
    }

    internal static OcaProxyStatus OmneoStreamNetworkBridgeProxy_StopSending(void* p, void* receiverAddress, Oca.Occ.DataTypes.Framework.OcaONo channel) { return Bridge(p, "StopSending", (IntPtr)receiverAddress, (uint)channel); }
    internal static OcaProxyStatus OmneoStreamNetworkBridgeProxy_StopReceiving(void* p, Oca.Occ.DataTypes.Framework.OcaONo channel) { return Bridge(p, "StopReceiving", (uint)channel); }
    internal static OcaProxyStatus OmneoStreamNetworkBridgeProxy_EndStartSending(void* p, Oca.Occ.DataTypes.OcaUint32 handle) { return OcaProxyNative.End(p, (uint)handle); }
    internal static OcaProxyStatus OmneoStreamNetworkBridgeProxy_EndStopSending(void* p, Oca.Occ.DataTypes.OcaUint32 handle) { return OcaProxyNative.End(p, (uint)handle); }
    internal static OcaProxyStatus OmneoStreamNetworkBridgeProxy_EndStopReceiving(void* p, Oca.Occ.DataTypes.OcaUint32 handle) { return OcaProxyNative.End(p, (uint)handle); }
    internal static OcaProxyStatus OmneoStreamNetworkBridgeProxy_EndStartSendingSecure(void* p, Oca.Occ.DataTypes.OcaUint32 handle) { return OcaProxyNative.End(p, (uint)handle); }
    internal static OcaProxyStatus OmneoStreamNetworkBridgeProxy_EndStartSendingMulti(void* p, Oca.Occ.DataTypes.OcaUint32 handle) { return OcaProxyNative.End(p, (uint)handle); }
    internal static OcaProxyStatus OmneoStreamNetworkBridgeProxy_EndStartSendingSecureMulti(void* p, Oca.Occ.DataTypes.OcaUint32 handle) { return OcaProxyNative.End(p, (uint)handle); }
}

namespace Ixdalin.Omneo
{
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoStreamNetworkBridgeProxy
    {
        public unsafe OmneoStreamNetworkBridgeProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            // If native creation throws, the base is disposed before the exception is rethrown, so
            // the partly built proxy releases what the base constructor set up.
            try
            {
                Native = OmneoAgentProxyNative.New<global::OmneoStreamNetworkBridgeProxy>(controller, sessionID, targetONo);
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }
    }
}

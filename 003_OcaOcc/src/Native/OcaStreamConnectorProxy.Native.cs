/*
 * Pairs a global proxy struct with a static class of the same name in the NativeInterop namespace,
 * which creates the struct and forwards stream connector methods. Creation goes through
 * OcaProxyNative.New, and the result is returned as a root proxy pointer. Each setter passes the
 * class name "OcaStreamConnector" and its arguments to OcaProxyNative.Call, and each End wrapper
 * passes a handle to OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaStreamConnectorProxy
{
    internal IntPtr Model;
}

namespace Libraries.OccLibrary.NativeInterop
{
    internal static unsafe partial class OcaStreamConnectorProxy
    {
        /// <summary>
        /// The global:: qualifier is needed because, inside the static class of the same name, the
        /// plain name would resolve to the class rather than the struct. The controller interface
        /// is converted with op_Implicit before New receives it.
        /// </summary>
        internal static global::OcaRootProxy* NewOcaStreamConnectorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, ushort sessionID, uint targetONo) { return (global::OcaRootProxy*)OcaProxyNative.New<global::OcaStreamConnectorProxy>(controller.op_Implicit(), sessionID, targetONo); }
        internal static OcaProxyStatus OcaStreamConnectorProxy_SetOwnerNetwork(void* p, uint a1) { return OcaProxyNative.Call(p, "OcaStreamConnector", "SetOwnerNetwork", a1); }
        internal static OcaProxyStatus OcaStreamConnectorProxy_EndSetOwnerNetwork(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        internal static OcaProxyStatus OcaStreamConnectorProxy_SetIDAdvertised<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaStreamConnector", "SetIDAdvertised", a1); }
        internal static OcaProxyStatus OcaStreamConnectorProxy_EndSetIDAdvertised(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        internal static OcaProxyStatus OcaStreamConnectorProxy_SetSourceOrSink<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaStreamConnector", "SetSourceOrSink", a1); }
        internal static OcaProxyStatus OcaStreamConnectorProxy_EndSetSourceOrSink(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        internal static OcaProxyStatus OcaStreamConnectorProxy_DisconnectStream(void* p, ushort a1) { return OcaProxyNative.Call(p, "OcaStreamConnector", "DisconnectStream", a1); }
        internal static OcaProxyStatus OcaStreamConnectorProxy_EndDisconnectStream(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    }
}

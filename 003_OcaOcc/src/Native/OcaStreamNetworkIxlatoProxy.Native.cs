/*
 * Forwards construction and the DeleteFlow and SetRxLatency calls for the OcaStreamNetworkIxlato
 * class to OcaProxyNative. DeleteFlow takes a uint and SetRxLatency a float, and each has an End
 * wrapper that passes a handle and the same proxy pointer to OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaStreamNetworkIxlatoProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* OcaStreamNetworkIxlatoProxy_Construct<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus OcaStreamNetworkIxlatoProxy_DeleteFlow(void* p, uint a1) { return OcaProxyNative.Call(p, "OcaStreamNetworkIxlato", "DeleteFlow", a1); }
    internal static OcaProxyStatus OcaStreamNetworkIxlatoProxy_EndDeleteFlow(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus OcaStreamNetworkIxlatoProxy_SetRxLatency(void* p, float a1) { return OcaProxyNative.Call(p, "OcaStreamNetworkIxlato", "SetRxLatency", a1); }
    internal static OcaProxyStatus OcaStreamNetworkIxlatoProxy_EndSetRxLatency(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

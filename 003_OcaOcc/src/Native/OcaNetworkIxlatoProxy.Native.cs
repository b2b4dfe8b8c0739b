/*
 * Call shims for an OcaNetworkIxlato proxy. DeleteFlow and each setter pass their single argument
 * to OcaProxyNative.Call, along with the class and method names. Each paired end shim hands its
 * handle to OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaNetworkIxlatoProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Returns whatever OcaProxyNative.Construct gives back for the caller's block, typed as T*. T
    /// must be unmanaged so that T* can exist.
    /// </summary>
    internal static T* ahig<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus ahik(void* p, ushort a1) { return OcaProxyNative.Call(p, "OcaNetworkIxlato", "DeleteFlow", a1); }
    internal static OcaProxyStatus ahim(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus ahiz(void* p, float a1) { return OcaProxyNative.Call(p, "OcaNetworkIxlato", "SetRxLatency", a1); }
    internal static OcaProxyStatus ahjb(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus ahjf<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaNetworkIxlato", "SetEncoding", a1); }
    internal static OcaProxyStatus ahjh(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

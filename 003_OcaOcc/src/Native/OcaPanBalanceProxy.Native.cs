/*
 * Proxy to a remote pan/balance object: position and midpoint-gain setters send float arguments
 * through OcaProxyNative.Call on the Model pointer, their End counterparts pass a handle to
 * OcaProxyNative.End, and New builds the proxy.
 */
using System;

internal unsafe partial struct OcaPanBalanceProxy
{
    internal IntPtr Model;
    internal OcaProxyStatus SetPosition(float a0) { return OcaProxyNative.Call(Model, "OcaPanBalance", "SetPosition", a0); }
    internal OcaProxyStatus EndSetPosition(uint handle) { return OcaProxyNative.End(Model, handle); }
    internal OcaProxyStatus SetMidpointGain(float a0) { return OcaProxyNative.Call(Model, "OcaPanBalance", "SetMidpointGain", a0); }
    internal OcaProxyStatus EndSetMidpointGain(uint handle) { return OcaProxyNative.End(Model, handle); }
    /// <summary>
    /// The new proxy comes back typed as the root proxy, so callers can hold every proxy kind
    /// through one pointer type.
    /// </summary>
    internal static global::OcaRootProxy* New(void* controller, ushort sessionID, uint targetONo) { return (global::OcaRootProxy*)OcaProxyNative.New<global::OcaPanBalanceProxy>(controller, sessionID, targetONo); }
}

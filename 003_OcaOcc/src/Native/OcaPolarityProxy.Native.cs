/*
 * Proxy to a remote polarity object: SetState forwards a state value of any type to Call,
 * EndSetState passes a handle to End, and New returns the proxy as a root proxy pointer.
 */
using System;

internal unsafe partial struct OcaPolarityProxy
{
    internal IntPtr Model;
    internal OcaProxyStatus SetState<T0>(T0 a0) { return OcaProxyNative.Call(Model, "OcaPolarity", "SetState", a0); }
    internal OcaProxyStatus EndSetState(uint handle) { return OcaProxyNative.End(Model, handle); }
    internal static global::OcaRootProxy* New(void* controller, ushort sessionID, uint targetONo) { return (global::OcaRootProxy*)OcaProxyNative.New<global::OcaPolarityProxy>(controller, sessionID, targetONo); }
}

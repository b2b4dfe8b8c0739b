/*
 * Native entry points for a power manager proxy: construction plus SetState and
 * ExchangePowerSupply calls, each with an End function that passes a handle to OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaPowerManagerProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    /// <summary>
    /// No target object number is taken; every proxy built here addresses object number 5.
    /// </summary>
    internal static T* aifo<T>(T* block, void* controller, ushort sessionID) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, (ushort)sessionID, 5); }
    internal static OcaProxyStatus aifs<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaPowerManager", "SetState", a1); }
    internal static OcaProxyStatus aifu(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// The two uint arguments and the bool go to Call in this order.
    /// </summary>
    internal static OcaProxyStatus aigb(void* p, uint a1, uint a2, bool a3) { return OcaProxyNative.Call(p, "OcaPowerManager", "ExchangePowerSupply", a1, a2, a3); }
    internal static OcaProxyStatus aigd(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

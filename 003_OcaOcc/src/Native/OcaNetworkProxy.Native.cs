/*
 * Module1 shims for an OcaNetwork proxy. NetworkProxyConstruct fills a block the caller supplies,
 * and SetIDAdvertised sends an ID pointer as IntPtr. ResetStatistics, Startup and Shutdown go
 * through OcaProxyNative.Call with only the class and method names. Each End shim passes its
 * handle to OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaNetworkProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* NetworkProxyConstruct<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus NetworkProxySetIDAdvertised(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaNetwork", "SetIDAdvertised", (IntPtr)a1); }
    internal static OcaProxyStatus NetworkProxyEndSetIDAdvertised(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// Takes no argument beyond the target, so the call carries only the class and method names.
    /// </summary>
    internal static OcaProxyStatus NetworkProxyResetStatistics(void* p) { return OcaProxyNative.Call(p, "OcaNetwork", "ResetStatistics"); }
    internal static OcaProxyStatus NetworkProxyEndResetStatistics(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus NetworkProxyEndSetSystemInterfaces(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// Startup and Shutdown use the same argument-free form as ResetStatistics.
    /// </summary>
    internal static OcaProxyStatus NetworkProxyStartup(void* p) { return OcaProxyNative.Call(p, "OcaNetwork", "Startup"); }
    internal static OcaProxyStatus NetworkProxyEndStartup(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus NetworkProxyShutdown(void* p) { return OcaProxyNative.Call(p, "OcaNetwork", "Shutdown"); }
    internal static OcaProxyStatus NetworkProxyEndShutdown(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

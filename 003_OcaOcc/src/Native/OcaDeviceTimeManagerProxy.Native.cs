/*
 * Helpers for the device time manager proxy. ocaDeviceTimeManagerProxy constructs a native block
 * in memory the caller supplies, using the fixed target object number 10. Each Set helper forwards
 * one value by name to OcaProxyNative.Call, and its End helper passes a handle to
 * OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaDeviceTimeManagerProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* ocaDeviceTimeManagerProxy<T>(T* block, void* controller, ushort sessionID) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, (ushort)sessionID, 10); }
    internal static OcaProxyStatus setDeviceTimeNTPImpl(void* p, ulong a1) { return OcaProxyNative.Call(p, "OcaDeviceTimeManager", "SetDeviceTimeNTP", a1); }
    internal static OcaProxyStatus endSetDeviceTimeNTPImpl(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus setCurrentDeviceTimeSourceImpl(void* p, uint a1) { return OcaProxyNative.Call(p, "OcaDeviceTimeManager", "SetCurrentDeviceTimeSource", a1); }
    internal static OcaProxyStatus endSetCurrentDeviceTimeSourceImpl(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// The PTP time is generic, so whatever value type the caller passes reaches Call unchanged.
    /// </summary>
    internal static OcaProxyStatus setDeviceTimePTPImpl<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaDeviceTimeManager", "SetDeviceTimePTP", a1); }
    internal static OcaProxyStatus endSetDeviceTimePTPImpl(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

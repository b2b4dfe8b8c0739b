/*
 * Constructs switch proxies and forwards position changes: selecting a position by its ushort
 * index, naming a position and enabling one. Each call is followed by an End wrapper that passes a
 * handle to OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaSwitchProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* ConstructSwitchProxy<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus SwitchSetPosition(void* p, ushort a1) { return OcaProxyNative.Call(p, "OcaSwitch", "SetPosition", a1); }
    internal static OcaProxyStatus SwitchEndSetPosition(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// The index comes first and the name second; the name is passed as an IntPtr address, and Call
    /// receives the two values in that order.
    /// </summary>
    internal static OcaProxyStatus SwitchSetPositionName(void* p, ushort a1, void* a2) { return OcaProxyNative.Call(p, "OcaSwitch", "SetPositionName", a1, (IntPtr)a2); }
    internal static OcaProxyStatus SwitchEndSetPositionName(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus SwitchEndSetPositionNames(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// The enabled value T2 is unconstrained and is passed unchanged after the ushort index.
    /// </summary>
    internal static OcaProxyStatus SwitchSetPositionEnabled<T2>(void* p, ushort a1, T2 a2) { return OcaProxyNative.Call(p, "OcaSwitch", "SetPositionEnabled", a1, a2); }
    internal static OcaProxyStatus SwitchEndSetPositionEnabled(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus SwitchEndSetPositionEnableds(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

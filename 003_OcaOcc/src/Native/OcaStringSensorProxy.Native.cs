/*
 * Constructs string sensor proxies and forwards SetMaxLen, sending the ushort length to
 * OcaProxyNative.Call under the class name OcaStringSensor; its End wrapper passes a handle to
 * OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaStringSensorProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* ConstructStringSensorProxy<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus StringSensorSetMaxLen(void* p, ushort a1) { return OcaProxyNative.Call(p, "OcaStringSensor", "SetMaxLen", a1); }
    internal static OcaProxyStatus StringSensorEndSetMaxLen(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

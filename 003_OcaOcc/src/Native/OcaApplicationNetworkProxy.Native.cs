/*
 * Native entry points for the OcaApplicationNetwork proxy: aiid constructs it in a caller-supplied
 * block for a controller, session and target object. aiih, aiiq and aijc send SetLabel,
 * SetServiceID and Control through OcaProxyNative.Call, and aiij, aiis and aije pass a call handle
 * to OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaApplicationNetworkProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* aiid<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus aiih(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaApplicationNetwork", "SetLabel", (IntPtr)a1); }
    internal static OcaProxyStatus aiij(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aiiq(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaApplicationNetwork", "SetServiceID", (IntPtr)a1); }
    internal static OcaProxyStatus aiis(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aijc<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaApplicationNetwork", "Control", a1); }
    internal static OcaProxyStatus aije(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

/*
 * Proxy entry points for OcaMediaClock3. Construction binds a block to a controller, a session and
 * a target. Set calls forward by class and method name through OcaProxyNative.Call, and End calls
 * finish an operation by its handle.
 */
using System;

internal unsafe partial struct OcaMediaClock3Proxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* Ocp1ConstructOcaMediaClock3ProxyProxyControllerSessionNo32ONo32<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    /// <summary>
    /// The generic argument is passed through as given.
    /// </summary>
    internal static OcaProxyStatus Ocp1CommandOcaMediaClock3ProxySetAvailability<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaMediaClock3", "SetAvailability", a1); }
    internal static OcaProxyStatus Ocp1CommandOcaMediaClock3ProxyEndSetAvailability(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// The rate arrives as a native pointer and is passed as an IntPtr, followed by the uint32.
    /// </summary>
    internal static OcaProxyStatus Ocp1CommandOcaMediaClock3ProxySetCurrentRate(void* p, void* a1, uint a2) { return OcaProxyNative.Call(p, "OcaMediaClock3", "SetCurrentRate", (IntPtr)a1, a2); }
    internal static OcaProxyStatus Ocp1CommandOcaMediaClock3ProxyEndSetCurrentRate(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus Ocp1CommandOcaMediaClock3ProxySetOffset(void* p, ulong a1) { return OcaProxyNative.Call(p, "OcaMediaClock3", "SetOffset", a1); }
    internal static OcaProxyStatus Ocp1CommandOcaMediaClock3ProxyEndSetOffset(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

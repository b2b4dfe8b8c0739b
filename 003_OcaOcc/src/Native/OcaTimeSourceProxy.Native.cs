/*
 * Constructs time source proxies and forwards five remote calls under the class name
 * OcaTimeSource. Protocol and reference type take generic values; parameters and reference ID take
 * raw pointers passed as IntPtr addresses; Reset takes nothing. Each call has an End wrapper that
 * passes a uint handle and the same pointer to OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaTimeSourceProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* OcaTimeSourceProxy_Construct<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    /// <summary>
    /// T1 is passed to Call unconverted, so how it is encoded depends on OcaProxyNative.Call and
    /// the type the caller chooses.
    /// </summary>
    internal static OcaProxyStatus OcaTimeSourceProxy_SetProtocol<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaTimeSource", "SetProtocol", a1); }
    internal static OcaProxyStatus OcaTimeSourceProxy_EndSetProtocol(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus OcaTimeSourceProxy_SetParameters(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaTimeSource", "SetParameters", (IntPtr)a1); }
    internal static OcaProxyStatus OcaTimeSourceProxy_EndSetParameters(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus OcaTimeSourceProxy_SetReferenceType<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaTimeSource", "SetReferenceType", a1); }
    internal static OcaProxyStatus OcaTimeSourceProxy_EndSetReferenceType(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus OcaTimeSourceProxy_SetReferenceID(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaTimeSource", "SetReferenceID", (IntPtr)a1); }
    internal static OcaProxyStatus OcaTimeSourceProxy_EndSetReferenceID(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus OcaTimeSourceProxy_Reset(void* p) { return OcaProxyNative.Call(p, "OcaTimeSource", "Reset"); }
    internal static OcaProxyStatus OcaTimeSourceProxy_EndReset(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

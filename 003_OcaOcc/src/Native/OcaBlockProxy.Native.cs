/*
 * Follows the same pattern for block operations. The constructor wrapper forwards the storage,
 * controller, session ID and target object number to OcaProxyNative.Construct. Each begin wrapper
 * names class "OcaBlock" and one operation when calling OcaProxyNative.Call. Every end wrapper
 * sends only p and the handle to OcaProxyNative.End, with no operation name.
 */
using System;

internal unsafe partial struct OcaBlockProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    /// <summary>
    /// The type parameter T only types the storage and the returned pointer, and it must be
    /// unmanaged for T* to compile.
    /// </summary>
    internal static T* OcaBlockProxy_OcaBlockProxy<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus OcaBlockProxy_DeleteMember(void* p, uint a1) { return OcaProxyNative.Call(p, "OcaBlock", "DeleteMember", a1); }
    internal static OcaProxyStatus OcaBlockProxy_EndDeleteMember(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus OcaBlockProxy_DeleteSignalPath(void* p, ushort a1) { return OcaProxyNative.Call(p, "OcaBlock", "DeleteSignalPath", a1); }
    internal static OcaProxyStatus OcaBlockProxy_EndDeleteSignalPath(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus OcaBlockProxy_ApplyParamSet(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaBlock", "ApplyParamSet", (IntPtr)a1); }
    internal static OcaProxyStatus OcaBlockProxy_EndApplyParamSet(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus OcaBlockProxy_StoreCurrentParamSetData(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaBlock", "StoreCurrentParamSetData", (IntPtr)a1); }
    internal static OcaProxyStatus OcaBlockProxy_EndStoreCurrentParamSetData(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

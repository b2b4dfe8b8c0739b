/*
 * Wraps a remote block factory's operations as static begin/end pairs on Module1. The constructor
 * wrapper builds a proxy in caller-supplied storage. Each begin wrapper forwards the proxy pointer
 * p, the class name "OcaBlockFactory", the operation name and one argument to OcaProxyNative.Call.
 * Each end wrapper passes p and a handle to OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaBlockFactoryProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* OcaBlockFactoryProxy_OcaBlockFactoryProxy<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    /// <summary>
    /// Pointer arguments are cast to IntPtr, so Call receives the address itself rather than the
    /// data it points to.
    /// </summary>
    internal static OcaProxyStatus OcaBlockFactoryProxy_UndefineProtoPort(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaBlockFactory", "UndefineProtoPort", (IntPtr)a1); }
    internal static OcaProxyStatus OcaBlockFactoryProxy_EndUndefineProtoPort(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus OcaBlockFactoryProxy_UndefineProtoMember(void* p, uint a1) { return OcaProxyNative.Call(p, "OcaBlockFactory", "UndefineProtoMember", a1); }
    internal static OcaProxyStatus OcaBlockFactoryProxy_EndUndefineProtoMember(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus OcaBlockFactoryProxy_UndefineProtoSignalPath(void* p, ushort a1) { return OcaProxyNative.Call(p, "OcaBlockFactory", "UndefineProtoSignalPath", a1); }
    internal static OcaProxyStatus OcaBlockFactoryProxy_EndUndefineProtoSignalPath(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus OcaBlockFactoryProxy_SetGlobalType(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaBlockFactory", "SetGlobalType", (IntPtr)a1); }
    internal static OcaProxyStatus OcaBlockFactoryProxy_EndSetGlobalType(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

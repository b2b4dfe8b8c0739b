/*
 * Declares the OcaLibraryManager proxy's native handle and its entry points, which construct the
 * proxy and send DeleteLibrary or ApplyPatch, each with a matching completion by handle.
 */
using System;

internal unsafe partial struct OcaLibraryManagerProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    /// <summary>
    /// The target object number is fixed at 8, so the caller supplies only a controller and a
    /// session.
    /// </summary>
    internal static T* aidd<T>(T* block, void* controller, ushort sessionID) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, (ushort)sessionID, 8); }
    internal static OcaProxyStatus aidh(void* p, uint a1) { return OcaProxyNative.Call(p, "OcaLibraryManager", "DeleteLibrary", a1); }
    internal static OcaProxyStatus aidj(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// The pointer argument is sent as an IntPtr.
    /// </summary>
    internal static OcaProxyStatus aidt(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaLibraryManager", "ApplyPatch", (IntPtr)a1); }
    internal static OcaProxyStatus aidv(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

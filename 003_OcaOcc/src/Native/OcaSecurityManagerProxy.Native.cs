/*
 * Proxy functions for the security manager object: a constructor binds the block to object number
 * 2 on the given session, and each method has one send and one end function, all going through
 * OcaProxyNative.
 */
using System;

internal unsafe partial struct OcaSecurityManagerProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    /// <summary>
    /// The target object number is fixed here, so callers give only the controller and session.
    /// </summary>
    internal static T* SecurityManagerProxyConstruct<T>(T* block, void* controller, ushort sessionID) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, (ushort)sessionID, 2); }
    /// <summary>
    /// Commands without arguments return only their status; each End function gives the status of a
    /// Begin call by handle.
    /// </summary>
    internal static OcaProxyStatus SecurityManagerEnableControlSecurity(void* p) { return OcaProxyNative.Call(p, "OcaSecurityManager", "EnableControlSecurity"); }
    internal static OcaProxyStatus SecurityManagerEndEnableControlSecurity(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus SecurityManagerDisableControlSecurity(void* p) { return OcaProxyNative.Call(p, "OcaSecurityManager", "DisableControlSecurity"); }
    internal static OcaProxyStatus SecurityManagerEndDisableControlSecurity(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// Key arguments are passed as IntPtr, so Encode writes the contents of their native blocks
    /// rather than the pointer values.
    /// </summary>
    internal static OcaProxyStatus SecurityManagerChangePreSharedKey(void* p, void* a1, void* a2) { return OcaProxyNative.Call(p, "OcaSecurityManager", "ChangePreSharedKey", (IntPtr)a1, (IntPtr)a2); }
    internal static OcaProxyStatus SecurityManagerEndChangePreSharedKey(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus SecurityManagerAddPreSharedKey(void* p, void* a1, void* a2) { return OcaProxyNative.Call(p, "OcaSecurityManager", "AddPreSharedKey", (IntPtr)a1, (IntPtr)a2); }
    internal static OcaProxyStatus SecurityManagerEndAddPreSharedKey(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus SecurityManagerDeletePreSharedKey(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaSecurityManager", "DeletePreSharedKey", (IntPtr)a1); }
    internal static OcaProxyStatus SecurityManagerEndDeletePreSharedKey(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

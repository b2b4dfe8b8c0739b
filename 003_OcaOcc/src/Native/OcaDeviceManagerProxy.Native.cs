/*
 * Bridges the managed device-manager proxy to native proxy blocks. A factory builds a block bound
 * to a controller and a session. Each setter forwards its argument to OcaProxyNative.Call by
 * method name on "OcaDeviceManager" and returns the resulting status. Each End method passes a
 * uint handle to OcaProxyNative.End. Arguments typed void* are pointers to native value blocks and
 * are passed on as IntPtr; bool arguments pass by value.
 */
using System;

internal unsafe partial struct OcaDeviceManagerProxy
{
    /// <summary>
    /// Sole field of the native block. OcaEventRaise.To treats an IntPtr field named Model as a
    /// GCHandle to the managed model, and zero as no model.
    /// </summary>
    internal IntPtr Model;
}

namespace Oca.Occ.Proxies.Managers
{
    public unsafe partial class OcaDeviceManagerProxy
    {
        /// <summary>
        /// Other factories take a target object number from the caller. This one always passes the
        /// fixed number 1, so every block it makes addresses that same object.
        /// </summary>
        private static global::OcaDeviceManagerProxy* OcaDeviceManagerProxy_New(void* controller, ushort sessionID) { return OcaProxyNative.New<global::OcaDeviceManagerProxy>(controller, (ushort)sessionID, 1); }
        /// <summary>
        /// The pointer argument is not dereferenced here; it goes to OcaProxyNative.Call as an
        /// IntPtr, together with the class and method names.
        /// </summary>
        private static OcaProxyStatus OcaDeviceManagerProxy_SetDeviceName(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaDeviceManager", "SetDeviceName", (IntPtr)a1); }
        private static OcaProxyStatus OcaDeviceManagerProxy_EndSetDeviceName(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private static OcaProxyStatus OcaDeviceManagerProxy_SetDeviceRole(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaDeviceManager", "SetDeviceRole", (IntPtr)a1); }
        private static OcaProxyStatus OcaDeviceManagerProxy_EndSetDeviceRole(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private static OcaProxyStatus OcaDeviceManagerProxy_SetUserInventoryCode(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaDeviceManager", "SetUserInventoryCode", (IntPtr)a1); }
        private static OcaProxyStatus OcaDeviceManagerProxy_EndSetUserInventoryCode(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private static OcaProxyStatus OcaDeviceManagerProxy_SetEnabled(void* p, bool a1) { return OcaProxyNative.Call(p, "OcaDeviceManager", "SetEnabled", a1); }
        private static OcaProxyStatus OcaDeviceManagerProxy_EndSetEnabled(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private static OcaProxyStatus OcaDeviceManagerProxy_EndSetResetKey(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        /// <summary>
        /// ClearResetCause takes no argument, so only the class and method names reach
        /// OcaProxyNative.Call.
        /// </summary>
        private static OcaProxyStatus OcaDeviceManagerProxy_ClearResetCause(void* p) { return OcaProxyNative.Call(p, "OcaDeviceManager", "ClearResetCause"); }
        private static OcaProxyStatus OcaDeviceManagerProxy_EndClearResetCause(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private static OcaProxyStatus OcaDeviceManagerProxy_SetMessage(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaDeviceManager", "SetMessage", (IntPtr)a1); }
        private static OcaProxyStatus OcaDeviceManagerProxy_EndSetMessage(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    }
}

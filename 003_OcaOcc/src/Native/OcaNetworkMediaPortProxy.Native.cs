/*
 * Module1 shims for an OcaNetworkMediaPort proxy. The constructor shim fills a block the caller
 * provides. Each other shim either sends one named method of class "OcaNetworkMediaPort" through
 * OcaProxyNative.Call or passes a handle to OcaProxyNative.End. Arguments keep their raw forms: a
 * uint network number, a ushort connection ID, a generic source-or-sink value and an ID pointer.
 */
using System;

internal unsafe partial struct OcaNetworkMediaPortProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Returns the block that OcaProxyNative.Construct gives back, typed as T*. The unmanaged
    /// constraint is what lets T* be declared.
    /// </summary>
    internal static T* OcaNetworkMediaPortProxy_instance_constructor_33AB62A9<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus OcaNetworkMediaPortProxy_OcaNetworkMediaPort_SetNetwork_20B853E9(void* p, uint a1) { return OcaProxyNative.Call(p, "OcaNetworkMediaPort", "SetNetwork", a1); }
    internal static OcaProxyStatus OcaNetworkMediaPortProxy_OcaNetworkMediaPort_EndSetNetwork_FBE18276(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// The ID pointer is cast to IntPtr, so its address is the argument rather than the record it
    /// points to.
    /// </summary>
    internal static OcaProxyStatus OcaNetworkMediaPortProxy_OcaNetworkMediaPort_SetIDAdvertised_4BDFE252(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaNetworkMediaPort", "SetIDAdvertised", (IntPtr)a1); }
    internal static OcaProxyStatus OcaNetworkMediaPortProxy_OcaNetworkMediaPort_EndSetIDAdvertised_9414202F(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// T1 is passed through unchanged, and this shim places no constraint on it.
    /// </summary>
    internal static OcaProxyStatus OcaNetworkMediaPortProxy_OcaNetworkMediaPort_SetSourceOrSink_12EBE5D9<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaNetworkMediaPort", "SetSourceOrSink", a1); }
    internal static OcaProxyStatus OcaNetworkMediaPortProxy_OcaNetworkMediaPort_EndSetSourceOrSink_52DA512E(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus OcaNetworkMediaPortProxy_OcaNetworkMediaPort_EndSetMap_7EBCB6AE(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// Connection IDs travel as ushort, unlike the uint network number above.
    /// </summary>
    internal static OcaProxyStatus OcaNetworkMediaPortProxy_OcaNetworkMediaPort_DeleteConnection_CF2D5245(void* p, ushort a1) { return OcaProxyNative.Call(p, "OcaNetworkMediaPort", "DeleteConnection", a1); }
    internal static OcaProxyStatus OcaNetworkMediaPortProxy_OcaNetworkMediaPort_EndDeleteConnection_FFC90BE1(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

/*
 * Static shims behind the public OcaNetworkMediaPortIxlatoProxy. AddLabel, RemoveLabel,
 * ReplaceLabel and SetMuteState each pass their arguments to OcaProxyNative.Call under the class
 * name "OcaNetworkMediaPortIxlato", and each End shim passes a handle to OcaProxyNative.End.
 * new_OcaNetworkMediaPortIxlatoProxy builds the native proxy from the typed session ID and object
 * number.
 */
using System;

internal unsafe partial struct OcaNetworkMediaPortIxlatoProxy
{
    internal IntPtr Model;
}

namespace Oca.Occ.Proxies.Workers.Networking
{
    public unsafe partial class OcaNetworkMediaPortIxlatoProxy
    {
        /// <summary>
        /// Label pointers are wrapped as IntPtr, so the pointer value, not a string, reaches
        /// OcaProxyNative.Call. ReplaceLabel below passes the old label first and the new one
        /// second.
        /// </summary>
        private static OcaProxyStatus OcaNetworkMediaPortIxlatoProxy_AddLabel(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaNetworkMediaPortIxlato", "AddLabel", (IntPtr)a1); }
        private static OcaProxyStatus OcaNetworkMediaPortIxlatoProxy_EndAddLabel(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private static OcaProxyStatus OcaNetworkMediaPortIxlatoProxy_RemoveLabel(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaNetworkMediaPortIxlato", "RemoveLabel", (IntPtr)a1); }
        private static OcaProxyStatus OcaNetworkMediaPortIxlatoProxy_EndRemoveLabel(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private static OcaProxyStatus OcaNetworkMediaPortIxlatoProxy_ReplaceLabel(void* p, void* a1, void* a2) { return OcaProxyNative.Call(p, "OcaNetworkMediaPortIxlato", "ReplaceLabel", (IntPtr)a1, (IntPtr)a2); }
        private static OcaProxyStatus OcaNetworkMediaPortIxlatoProxy_EndReplaceLabel(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private static OcaProxyStatus OcaNetworkMediaPortIxlatoProxy_SetMuteState<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaNetworkMediaPortIxlato", "SetMuteState", a1); }
        private static OcaProxyStatus OcaNetworkMediaPortIxlatoProxy_EndSetMuteState(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        /// <summary>
        /// OcaSessionID and OcaONo are converted explicitly to ushort and uint, the raw types
        /// OcaProxyNative.New takes. The result is typed as a root proxy pointer.
        /// </summary>
        private static global::OcaRootProxy* new_OcaNetworkMediaPortIxlatoProxy(void* controller, Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo) { return (global::OcaRootProxy*)OcaProxyNative.New<global::OcaNetworkMediaPortIxlatoProxy>(controller, (ushort)sessionID, (uint)targetONo); }
    }
}

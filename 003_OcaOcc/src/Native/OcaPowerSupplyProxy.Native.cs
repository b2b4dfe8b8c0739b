/*
 * Native new, SetState and EndSetState for the power supply proxy class, each forwarding to
 * OcaProxyNative with the class name "OcaPowerSupply".
 */
using System;

/// <summary>
/// Global struct holding only the Model pointer; New is instantiated with this type, not with the
/// namespaced class of the same name.
/// </summary>
internal struct OcaPowerSupplyProxy { internal IntPtr Model; }

namespace Oca.Occ.Proxies.Agents
{
    public unsafe partial class OcaPowerSupplyProxy
    {
        private static partial void* native_new_OcaPowerSupplyProxy(void* controller, UInt16 sessionID, UInt32 targetONo) { return OcaProxyNative.New<global::OcaPowerSupplyProxy>(controller, sessionID, targetONo); }
        /// <summary>
        /// The state enum is handed to Call unchanged.
        /// </summary>
        private static partial global::OcaStatus native_OcaPowerSupplyProxy_SetState(void* classInstance, Oca.Occ.DataTypes.Management.OcaPowerSupplyState state) { return OcaProxyNative.Call(classInstance, "OcaPowerSupply", "SetState", state); }
        private static partial global::OcaStatus native_OcaPowerSupplyProxy_EndSetState(void* classInstance, UInt32 handle) { return OcaProxyNative.End(classInstance, handle); }
    }
}

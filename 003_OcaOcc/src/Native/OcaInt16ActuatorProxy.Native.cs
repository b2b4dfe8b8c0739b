/*
 * Declares the Int16 actuator proxy's shell and its Imports entries: a typed factory, SetSetting
 * with a generic value, and an End that forwards a uint handle.
 */
using System;

internal unsafe partial struct OcaInt16ActuatorProxy
{
    internal IntPtr Model;
}

namespace Oca.Occ.Proxies.Workers.Actuators.Interop
{
    internal static unsafe partial class Imports
    {
        /// <summary>
        /// Built like the identification actuator's factory: the typed IDs are cast to ushort and
        /// uint, the controller is converted by op_Implicit, and the root-proxy pointer comes back
        /// as an IntPtr.
        /// </summary>
        internal static IntPtr Occ_ProxyLibServices_OAS_OcaInt16ActuatorProxy_new(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo, Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) { return (IntPtr)(global::OcaRootProxy*)OcaProxyNative.New<global::OcaInt16ActuatorProxy>(controller.op_Implicit(), (ushort)sessionID, (uint)targetONo); }
        internal static OcaProxyStatus Occ_ProxyLibServices_OAS_OcaInt16ActuatorProxy_SetSetting<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaInt16Actuator", "SetSetting", a1); }
        internal static OcaProxyStatus Occ_ProxyLibServices_OAS_OcaInt16ActuatorProxy_EndSetSetting(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    }
}

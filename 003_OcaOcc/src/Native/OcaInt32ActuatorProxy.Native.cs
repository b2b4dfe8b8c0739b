/*
 * Declares the native handle of the OcaInt32Actuator proxy and the interop entry points that
 * create it, send SetSetting and complete a pending SetSetting by its handle.
 */
using System;

internal unsafe partial struct OcaInt32ActuatorProxy
{
    internal IntPtr Model;
}

namespace Oca.Occ.Proxies.Workers.Actuators.Interop
{
    internal static unsafe partial class Imports
    {
        /// <summary>
        /// Converts the controller to its native pointer and narrows the session and object numbers
        /// to ushort and uint, then returns the new proxy viewed as an OcaRootProxy pointer.
        /// </summary>
        internal static IntPtr Occ_ProxyLibServices_OAS_OcaInt32ActuatorProxy_new(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo, Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) { return (IntPtr)(global::OcaRootProxy*)OcaProxyNative.New<global::OcaInt32ActuatorProxy>(controller.op_Implicit(), (ushort)sessionID, (uint)targetONo); }
        /// <summary>
        /// Sends SetSetting to the OcaInt32Actuator class with a1 as its single argument.
        /// </summary>
        internal static OcaProxyStatus Occ_ProxyLibServices_OAS_OcaInt32ActuatorProxy_SetSetting<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaInt32Actuator", "SetSetting", a1); }
        /// <summary>
        /// Completes the pending call that the handle identifies.
        /// </summary>
        internal static OcaProxyStatus Occ_ProxyLibServices_OAS_OcaInt32ActuatorProxy_EndSetSetting(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    }
}

/*
 * Declares the identification actuator proxy's shell and its Imports entries: a typed factory,
 * SetActive with a generic value, and an End for the handle.
 */
using System;

internal unsafe partial struct OcaIdentificationActuatorProxy
{
    internal IntPtr Model;
}

namespace Oca.Occ.Proxies.Workers.Actuators.Interop
{
    internal static unsafe partial class Imports
    {
        /// <summary>
        /// Casts the typed session ID and object number to ushort and uint and converts the
        /// controller to a pointer through its op_Implicit member. It then returns the new proxy as
        /// an IntPtr to an OcaRootProxy.
        /// </summary>
        internal static IntPtr Occ_ProxyLibServices_OAS_OcaIdentificationActuatorProxy_new(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo, Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) { return (IntPtr)(global::OcaRootProxy*)OcaProxyNative.New<global::OcaIdentificationActuatorProxy>(controller.op_Implicit(), (ushort)sessionID, (uint)targetONo); }
        internal static OcaProxyStatus Occ_ProxyLibServices_OAS_OcaIdentificationActuatorProxy_SetActive<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaIdentificationActuator", "SetActive", a1); }
        internal static OcaProxyStatus Occ_ProxyLibServices_OAS_OcaIdentificationActuatorProxy_EndSetActive(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    }
}

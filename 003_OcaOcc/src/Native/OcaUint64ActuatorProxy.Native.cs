/*
 * Creates 64-bit unsigned actuator proxies through OcaProxyNative.New, converting the controller
 * with op_Implicit and returning a root proxy pointer. It also forwards SetSetting with one ulong,
 * plus its End wrapper.
 */
using System;

internal unsafe partial struct OcaUint64ActuatorProxy
{
    internal IntPtr Model;
}

internal static unsafe partial class OcaUint64ActuatorProxyImpl
{
    internal static global::OcaRootProxy* create_new_from_controller_session_id_target_onos(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, ushort sessionID, uint targetONo) { return (global::OcaRootProxy*)OcaProxyNative.New<global::OcaUint64ActuatorProxy>(controller.op_Implicit(), sessionID, targetONo); }
    internal static OcaProxyStatus SetSetting(void* p, ulong a1) { return OcaProxyNative.Call(p, "OcaUint64Actuator", "SetSetting", a1); }
    internal static OcaProxyStatus EndSetSetting(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

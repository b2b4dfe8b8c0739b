/*
 * Creates temperature actuator proxies through OcaProxyNative.New, converting the controller with
 * op_Implicit and returning a root proxy pointer. It also forwards SetTemperature with one float,
 * plus its End wrapper.
 */
using System;

internal unsafe partial struct OcaTemperatureActuatorProxy
{
    internal IntPtr Model;
}

internal static unsafe partial class OcaTemperatureActuatorProxyImpl
{
    internal static global::OcaRootProxy* create_new_from_controller_session_id_target_onos(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, ushort sessionID, uint targetONo) { return (global::OcaRootProxy*)OcaProxyNative.New<global::OcaTemperatureActuatorProxy>(controller.op_Implicit(), sessionID, targetONo); }
    internal static OcaProxyStatus SetTemperature(void* p, float a1) { return OcaProxyNative.Call(p, "OcaTemperatureActuator", "SetTemperature", a1); }
    internal static OcaProxyStatus EndSetTemperature(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

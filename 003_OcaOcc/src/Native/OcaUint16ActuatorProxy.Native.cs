/*
 * Creates 16-bit unsigned actuator proxies through OcaProxyNative.New, converting the controller
 * with op_Implicit and returning a root proxy pointer. It also forwards SetSetting with one
 * ushort, plus its End wrapper.
 */
using System;

internal unsafe partial struct OcaUint16ActuatorProxy
{
    internal IntPtr Model;
}

internal static unsafe partial class OcaUint16ActuatorProxyImpl
{
    internal static global::OcaRootProxy* create_new_from_controller_session_id_target_onos(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, ushort sessionID, uint targetONo) { return (global::OcaRootProxy*)OcaProxyNative.New<global::OcaUint16ActuatorProxy>(controller.op_Implicit(), sessionID, targetONo); }
    internal static OcaProxyStatus SetSetting(void* p, ushort a1) { return OcaProxyNative.Call(p, "OcaUint16Actuator", "SetSetting", a1); }
    internal static OcaProxyStatus EndSetSetting(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

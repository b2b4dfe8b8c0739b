/*
 * Provides a boolean actuator proxy through one constructor wrapper and a SetSetting begin/end
 * pair.
 */
using System;

internal unsafe partial struct OcaBooleanActuatorProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Unlike the neighbouring wrappers, the controller arrives as an interface. It is turned into
    /// the argument that Construct takes by calling op_Implicit on it.
    /// </summary>
    internal static T* OcaBooleanActuatorProxyConstruct<T>(T* block, Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller.op_Implicit(), sessionID, targetONo); }
    internal static OcaProxyStatus OcaBooleanActuatorProxySetSetting(void* p, bool a1) { return OcaProxyNative.Call(p, "OcaBooleanActuator", "SetSetting", a1); }
    internal static OcaProxyStatus OcaBooleanActuatorProxyEndSetSetting(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

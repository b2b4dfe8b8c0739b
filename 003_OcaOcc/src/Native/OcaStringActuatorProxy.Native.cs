/*
 * Constructs string actuator proxies and forwards SetSetting, whose value arrives as a raw pointer
 * and goes to OcaProxyNative.Call as an IntPtr address, with an End wrapper taking a uint handle.
 */
using System;

internal unsafe partial struct OcaStringActuatorProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* ConstructStringActuatorProxy<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus StringActuatorSetSetting(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaStringActuator", "SetSetting", (IntPtr)a1); }
    internal static OcaProxyStatus StringActuatorEndSetSetting(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

/*
 * Declares the Float64 actuator proxy's shell, a constructor entry, and a SetSetting whose value
 * stays a double all the way to OcaProxyNative.Call, with an End for its handle.
 */
using System;

internal unsafe partial struct OcaFloat64ActuatorProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* ConstructOcaFloat64ActuatorProxy<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus OcaFloat64ActuatorProxySetSetting(void* p, double a1) { return OcaProxyNative.Call(p, "OcaFloat64Actuator", "SetSetting", a1); }
    internal static OcaProxyStatus OcaFloat64ActuatorProxyEndSetSetting(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

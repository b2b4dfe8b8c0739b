/*
 * Declares the Float32 actuator proxy's shell and three entries: construction through
 * OcaProxyNative.Construct, SetSetting with a float, and its End, which forwards a uint handle.
 */
using System;

internal unsafe partial struct OcaFloat32ActuatorProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* ConstructOcaFloat32ActuatorProxy<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus OcaFloat32ActuatorProxySetSetting(void* p, float a1) { return OcaProxyNative.Call(p, "OcaFloat32Actuator", "SetSetting", a1); }
    internal static OcaProxyStatus OcaFloat32ActuatorProxyEndSetSetting(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

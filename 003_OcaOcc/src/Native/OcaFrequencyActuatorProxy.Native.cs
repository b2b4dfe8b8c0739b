/*
 * Declares the frequency actuator proxy's shell, its constructor entry, and a SetFrequency that
 * sends a float under "OcaFrequencyActuator", with an End that forwards a uint handle.
 */
using System;

internal unsafe partial struct OcaFrequencyActuatorProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* ConstructOcaFrequencyActuatorProxy<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus OcaFrequencyActuatorProxySetFrequency(void* p, float a1) { return OcaProxyNative.Call(p, "OcaFrequencyActuator", "SetFrequency", a1); }
    internal static OcaProxyStatus OcaFrequencyActuatorProxyEndSetFrequency(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

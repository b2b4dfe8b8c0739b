/*
 * Declares the gain proxy's shell, a constructor entry, a SetGain that takes a float for the
 * "OcaGain" interface, and its End, which forwards a uint handle.
 */
using System;

internal unsafe partial struct OcaGainProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* ConstructOcaGainProxy<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus OcaGainProxySetGain(void* p, float a1) { return OcaProxyNative.Call(p, "OcaGain", "SetGain", a1); }
    internal static OcaProxyStatus OcaGainProxyEndSetGain(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

/*
 * Native entry points for the OcaAudioLevelSensor proxy: construct it in a given block for a
 * controller, session and target object, send SetLaw with an argument of any type, and end a call
 * by handle.
 */
using System;

internal unsafe partial struct OcaAudioLevelSensorProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* ConstructAudioLevelSensorProxy<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus AudioLevelSensorSetLaw<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaAudioLevelSensor", "SetLaw", a1); }
    internal static OcaProxyStatus AudioLevelSensorEndSetLaw(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

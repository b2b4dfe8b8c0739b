/*
 * Helpers for the dynamics detector proxy. ConstructDynamicsDetectorProxy builds a proxy in a
 * block the caller supplies, bound to a controller, a session and a target object. Each Set helper
 * forwards its values to OcaProxyNative.Call by name on "OcaDynamicsDetector". Time values travel
 * as float, while the law argument is generic. Each End helper passes a uint handle to
 * OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaDynamicsDetectorProxy
{
    internal IntPtr Model;
}

internal static unsafe partial class NativeModule
{
    /// <summary>
    /// Passes the caller's block to OcaProxyNative.Construct together with the target object
    /// number, and returns the resulting pointer.
    /// </summary>
    internal static T* ConstructDynamicsDetectorProxy<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus DynamicsDetectorProxySetLaw<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaDynamicsDetector", "SetLaw", a1); }
    internal static OcaProxyStatus DynamicsDetectorProxyEndSetLaw(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus DynamicsDetectorProxySetAttackTime(void* p, float a1) { return OcaProxyNative.Call(p, "OcaDynamicsDetector", "SetAttackTime", a1); }
    internal static OcaProxyStatus DynamicsDetectorProxyEndSetAttackTime(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus DynamicsDetectorProxySetReleaseTime(void* p, float a1) { return OcaProxyNative.Call(p, "OcaDynamicsDetector", "SetReleaseTime", a1); }
    internal static OcaProxyStatus DynamicsDetectorProxyEndSetReleaseTime(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus DynamicsDetectorProxySetHoldTime(void* p, float a1) { return OcaProxyNative.Call(p, "OcaDynamicsDetector", "SetHoldTime", a1); }
    internal static OcaProxyStatus DynamicsDetectorProxyEndSetHoldTime(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// SetMultiple forwards its five values in one call, in the order given: two generic values,
    /// then three floats.
    /// </summary>
    internal static OcaProxyStatus DynamicsDetectorProxySetMultiple<T1, T2>(void* p, T1 a1, T2 a2, float a3, float a4, float a5) { return OcaProxyNative.Call(p, "OcaDynamicsDetector", "SetMultiple", a1, a2, a3, a4, a5); }
    internal static OcaProxyStatus DynamicsDetectorProxyEndSetMultiple(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

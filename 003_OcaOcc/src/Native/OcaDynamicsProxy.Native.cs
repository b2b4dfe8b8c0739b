/*
 * Module1 helpers for the dynamics proxy. aisz constructs a native proxy block for a controller, a
 * session and a target object. Every other helper either forwards one setter call by name on
 * "OcaDynamics" to OcaProxyNative.Call or passes a uint handle to OcaProxyNative.End. The helpers
 * come in pairs, each setter followed directly by its End helper. Arguments take three shapes:
 * floats, generic values, and pointers passed on as IntPtr.
 */
using System;

internal unsafe partial struct OcaDynamicsProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Same construction shape as the detector helper: the caller supplies both the block and the
    /// target object number.
    /// </summary>
    internal static T* aisz<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus aitj<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaDynamics", "SetFunction", a1); }
    internal static OcaProxyStatus aitl(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aitp(void* p, float a1) { return OcaProxyNative.Call(p, "OcaDynamics", "SetRatio", a1); }
    internal static OcaProxyStatus aitr(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// The threshold arrives as a pointer to a native value block and is forwarded as an IntPtr
    /// without being read here.
    /// </summary>
    internal static OcaProxyStatus aitv(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaDynamics", "SetThreshold", (IntPtr)a1); }
    internal static OcaProxyStatus aitx(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// The threshold's presentation units are sent by their own call, separate from the threshold
    /// value.
    /// </summary>
    internal static OcaProxyStatus aiub<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaDynamics", "SetThresholdPresentationUnits", a1); }
    internal static OcaProxyStatus aiud(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aiuh<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaDynamics", "SetDetectorLaw", a1); }
    internal static OcaProxyStatus aiuj(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aiun(void* p, float a1) { return OcaProxyNative.Call(p, "OcaDynamics", "SetAttackTime", a1); }
    internal static OcaProxyStatus aiup(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aiut(void* p, float a1) { return OcaProxyNative.Call(p, "OcaDynamics", "SetReleaseTime", a1); }
    internal static OcaProxyStatus aiuv(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aiuz(void* p, float a1) { return OcaProxyNative.Call(p, "OcaDynamics", "SetHoldTime", a1); }
    internal static OcaProxyStatus aivb(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aivf(void* p, float a1) { return OcaProxyNative.Call(p, "OcaDynamics", "SetDynamicGainFloor", a1); }
    internal static OcaProxyStatus aivh(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aivl(void* p, float a1) { return OcaProxyNative.Call(p, "OcaDynamics", "SetDynamicGainCeiling", a1); }
    internal static OcaProxyStatus aivn(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aivr(void* p, float a1) { return OcaProxyNative.Call(p, "OcaDynamics", "SetKneeParameter", a1); }
    internal static OcaProxyStatus aivt(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aivx(void* p, float a1) { return OcaProxyNative.Call(p, "OcaDynamics", "SetSlope", a1); }
    internal static OcaProxyStatus aivz(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// SetMultiple forwards twelve values in order: two generic values, the threshold pointer as
    /// IntPtr, two more generic values, then seven floats.
    /// </summary>
    internal static OcaProxyStatus aiwa<T1, T2, T4, T5>(void* p, T1 a1, T2 a2, void* a3, T4 a4, T5 a5, float a6, float a7, float a8, float a9, float a10, float a11, float a12) { return OcaProxyNative.Call(p, "OcaDynamics", "SetMultiple", a1, a2, (IntPtr)a3, a4, a5, a6, a7, a8, a9, a10, a11, a12); }
    internal static OcaProxyStatus aiwc(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

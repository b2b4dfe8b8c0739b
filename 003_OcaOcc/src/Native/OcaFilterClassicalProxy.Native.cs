/*
 * Declares the classical filter proxy's shell and its entry points in the global Module1. aixa
 * constructs through OcaProxyNative.Construct, and each setter forwards to OcaProxyNative.Call
 * under "OcaFilterClassical". Each setter is followed by an End entry that hands its uint handle
 * to OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaFilterClassicalProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* aixa<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus aixe(void* p, float a1) { return OcaProxyNative.Call(p, "OcaFilterClassical", "SetFrequency", a1); }
    internal static OcaProxyStatus aixg(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// Passband and shape take a generic T1, so the argument reaches OcaProxyNative.Call with
    /// whatever type the caller supplies.
    /// </summary>
    internal static OcaProxyStatus aixk<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaFilterClassical", "SetPassband", a1); }
    internal static OcaProxyStatus aixm(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aixq<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaFilterClassical", "SetShape", a1); }
    internal static OcaProxyStatus aixs(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aixw(void* p, ushort a1) { return OcaProxyNative.Call(p, "OcaFilterClassical", "SetOrder", a1); }
    internal static OcaProxyStatus aixy(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aiyc(void* p, float a1) { return OcaProxyNative.Call(p, "OcaFilterClassical", "SetParameter", a1); }
    internal static OcaProxyStatus aiye(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// SetMultiple forwards all six values in parameter order. The first, third and fourth are
    /// generic; the second is a float, the fifth a ushort and the sixth a float.
    /// </summary>
    internal static OcaProxyStatus aiyf<T1, T3, T4>(void* p, T1 a1, float a2, T3 a3, T4 a4, ushort a5, float a6) { return OcaProxyNative.Call(p, "OcaFilterClassical", "SetMultiple", a1, a2, a3, a4, a5, a6); }
    internal static OcaProxyStatus aiyh(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

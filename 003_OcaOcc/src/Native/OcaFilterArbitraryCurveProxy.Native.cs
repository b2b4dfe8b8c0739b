/*
 * Declares the arbitrary-curve filter proxy's shell and its entry points in native. Allocation and
 * release go to NativeHeap and construction to OcaProxyNative.Construct. Each Set call goes to
 * OcaProxyNative.Call by interface and method name, with an End partner that passes a uint handle.
 */
using System;

internal unsafe partial struct OcaFilterArbitraryCurveProxy
{
    internal IntPtr Model;
}

internal static unsafe partial class native
{
    internal static void* @new(ulong size) { return NativeHeap.New(size); }
    internal static void delete(void* block, ulong size) { NativeHeap.Delete(block, size); }
    internal static T* OcaFilterArbitraryCurveProxy<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    /// <summary>
    /// The transfer function arrives as a pointer and is forwarded as an IntPtr, so only its
    /// address is passed on.
    /// </summary>
    internal static OcaProxyStatus OcaFilterArbitraryCurveProxy_SetTransferFunction(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaFilterArbitraryCurve", "SetTransferFunction", (IntPtr)a1); }
    internal static OcaProxyStatus OcaFilterArbitraryCurveProxy_EndSetTransferFunction(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus OcaFilterArbitraryCurveProxy_SetSampleRate(void* p, float a1) { return OcaProxyNative.Call(p, "OcaFilterArbitraryCurve", "SetSampleRate", a1); }
    internal static OcaProxyStatus OcaFilterArbitraryCurveProxy_EndSetSampleRate(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

/*
 * Native entry points for a proxy to a remote numeric observer. The construct routine sets up a
 * caller-supplied block for one target object, given a controller pointer, session ID and target
 * object number. Each Set function forwards the class name "OcaNumericObserver", its method name
 * and one argument to OcaProxyNative.Call. Each EndSet function passes the same proxy pointer and
 * a handle to OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaNumericObserverProxy
{
    /// <summary>
    /// The only field; the proxy state lives behind this pointer.
    /// </summary>
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* ConstructNumericObserverProxy<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    /// <summary>
    /// The property record is sent by address, cast to IntPtr, not copied into the call.
    /// </summary>
    internal static OcaProxyStatus NumericObserverSetObservedProperty(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaNumericObserver", "SetObservedProperty", (IntPtr)a1); }
    internal static OcaProxyStatus NumericObserverEndSetObservedProperty(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus NumericObserverSetThreshold(void* p, double a1) { return OcaProxyNative.Call(p, "OcaNumericObserver", "SetThreshold", a1); }
    internal static OcaProxyStatus NumericObserverEndSetThreshold(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// Generic, so the operator value reaches Call with its own type rather than a fixed one.
    /// </summary>
    internal static OcaProxyStatus NumericObserverSetOperator<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaNumericObserver", "SetOperator", a1); }
    internal static OcaProxyStatus NumericObserverEndSetOperator(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus NumericObserverSetTwoWay(void* p, bool a1) { return OcaProxyNative.Call(p, "OcaNumericObserver", "SetTwoWay", a1); }
    internal static OcaProxyStatus NumericObserverEndSetTwoWay(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus NumericObserverSetHysteresis(void* p, double a1) { return OcaProxyNative.Call(p, "OcaNumericObserver", "SetHysteresis", a1); }
    internal static OcaProxyStatus NumericObserverEndSetHysteresis(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus NumericObserverSetPeriod(void* p, float a1) { return OcaProxyNative.Call(p, "OcaNumericObserver", "SetPeriod", a1); }
    internal static OcaProxyStatus NumericObserverEndSetPeriod(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

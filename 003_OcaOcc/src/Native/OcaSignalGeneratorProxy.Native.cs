/*
 * Exposes the signal generator's remote methods as static wrappers that take an untyped proxy
 * pointer. Construction forwards to OcaProxyNative.Construct. Every setter, and the Start and Stop
 * commands, go to OcaProxyNative.Call with the class name "OcaSignalGenerator", a method name and
 * the arguments in order. Every one has a matching End wrapper that hands a uint handle and the
 * same pointer to OcaProxyNative.End, and all of them return the OcaProxyStatus they are given.
 */
using System;

internal unsafe partial struct OcaSignalGeneratorProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* SignalGeneratorProxy_Construct<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    /// <summary>
    /// Only the method name string tells SetFrequency1 and SetFrequency2 apart here; both pass one
    /// float, so swapping the strings would send the value to the other method.
    /// </summary>
    internal static OcaProxyStatus SignalGeneratorProxy_SetFrequency1(void* p, float a1) { return OcaProxyNative.Call(p, "OcaSignalGenerator", "SetFrequency1", a1); }
    internal static OcaProxyStatus SignalGeneratorProxy_EndSetFrequency1(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus SignalGeneratorProxy_SetFrequency2(void* p, float a1) { return OcaProxyNative.Call(p, "OcaSignalGenerator", "SetFrequency2", a1); }
    internal static OcaProxyStatus SignalGeneratorProxy_EndSetFrequency2(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus SignalGeneratorProxy_SetLevel(void* p, float a1) { return OcaProxyNative.Call(p, "OcaSignalGenerator", "SetLevel", a1); }
    internal static OcaProxyStatus SignalGeneratorProxy_EndSetLevel(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// The waveform value is generic and unconstrained, and it reaches Call exactly as given, so
    /// how it is encoded depends on Call and the type the caller picks.
    /// </summary>
    internal static OcaProxyStatus SignalGeneratorProxy_SetWaveform<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaSignalGenerator", "SetWaveform", a1); }
    internal static OcaProxyStatus SignalGeneratorProxy_EndSetWaveform(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus SignalGeneratorProxy_SetSweepType<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaSignalGenerator", "SetSweepType", a1); }
    internal static OcaProxyStatus SignalGeneratorProxy_EndSetSweepType(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus SignalGeneratorProxy_SetSweepTime(void* p, float a1) { return OcaProxyNative.Call(p, "OcaSignalGenerator", "SetSweepTime", a1); }
    internal static OcaProxyStatus SignalGeneratorProxy_EndSetSweepTime(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus SignalGeneratorProxy_SetSweepRepeat(void* p, bool a1) { return OcaProxyNative.Call(p, "OcaSignalGenerator", "SetSweepRepeat", a1); }
    internal static OcaProxyStatus SignalGeneratorProxy_EndSetSweepRepeat(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// Start and Stop pass no arguments, only the class and method names.
    /// </summary>
    internal static OcaProxyStatus SignalGeneratorProxy_Start(void* p) { return OcaProxyNative.Call(p, "OcaSignalGenerator", "Start"); }
    internal static OcaProxyStatus SignalGeneratorProxy_EndStart(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus SignalGeneratorProxy_Stop(void* p) { return OcaProxyNative.Call(p, "OcaSignalGenerator", "Stop"); }
    internal static OcaProxyStatus SignalGeneratorProxy_EndStop(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// All eight values are sent in one call in a fixed order: a1, then three floats, then the
    /// generic a5 and a6, a float and a bool. Position is the only thing that maps each value to
    /// its parameter, so callers must keep this order.
    /// </summary>
    internal static OcaProxyStatus SignalGeneratorProxy_SetMultiple<T1, T5, T6>(void* p, T1 a1, float a2, float a3, float a4, T5 a5, T6 a6, float a7, bool a8) { return OcaProxyNative.Call(p, "OcaSignalGenerator", "SetMultiple", a1, a2, a3, a4, a5, a6, a7, a8); }
    internal static OcaProxyStatus SignalGeneratorProxy_EndSetMultiple(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

/*
 * Declares the FIR filter proxy's shell and its Module1 entries: aiyk constructs, aiyx sends
 * SetSampleRate with a float, and aiyt and aiyz each pass a uint handle to OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaFilterFIRProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* aiyk<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus aiyt(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aiyx(void* p, float a1) { return OcaProxyNative.Call(p, "OcaFilterFIR", "SetSampleRate", a1); }
    internal static OcaProxyStatus aiyz(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

/*
 * Declares the firmware manager proxy's shell and its Module1 entry points: one Call per firmware
 * manager method, each followed by an End entry that forwards a uint handle. The calls are
 * independent forwards to OcaProxyNative; nothing in this file tracks or enforces an order between
 * starting, adding data, verifying and ending an update.
 */
using System;

internal unsafe partial struct OcaFirmwareManagerProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Unlike the other constructors, this one takes no target object number: 3 is always passed as
    /// targetONo, and the ushort cast on sessionID changes nothing.
    /// </summary>
    internal static T* aicc<T>(T* block, void* controller, ushort sessionID) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, (ushort)sessionID, 3); }
    internal static OcaProxyStatus aicg(void* p) { return OcaProxyNative.Call(p, "OcaFirmwareManager", "StartUpdateProcess"); }
    internal static OcaProxyStatus aici(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aicj<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaFirmwareManager", "BeginActiveImageUpdate", a1); }
    internal static OcaProxyStatus aicl(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// AddImageData sends the uint first and the data pointer second, and the pointer is forwarded
    /// as an IntPtr address.
    /// </summary>
    internal static OcaProxyStatus aicm(void* p, uint a1, void* a2) { return OcaProxyNative.Call(p, "OcaFirmwareManager", "AddImageData", a1, (IntPtr)a2); }
    internal static OcaProxyStatus aico(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aicp(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaFirmwareManager", "VerifyImage", (IntPtr)a1); }
    internal static OcaProxyStatus aicr(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aics(void* p) { return OcaProxyNative.Call(p, "OcaFirmwareManager", "EndActiveImageUpdate"); }
    internal static OcaProxyStatus aicu(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aicv<T1>(void* p, T1 a1, void* a2, void* a3) { return OcaProxyNative.Call(p, "OcaFirmwareManager", "BeginPassiveComponentUpdate", a1, (IntPtr)a2, (IntPtr)a3); }
    internal static OcaProxyStatus aicx(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus aicy(void* p) { return OcaProxyNative.Call(p, "OcaFirmwareManager", "EndUpdateProcess"); }
    internal static OcaProxyStatus aida(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

/*
 * Wraps worker methods: enabling, deleting a port, renaming a port, and setting the label and
 * latency. Each goes to OcaProxyNative.Call under the class name OcaWorker, with an End wrapper
 * beside it that passes a handle to OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaWorkerProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* WorkerProxyConstruct<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    /// <summary>
    /// The enabled value is generic and unconstrained, and is passed to Call as given.
    /// </summary>
    internal static OcaProxyStatus WorkerProxySetEnabled<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaWorker", "SetEnabled", a1); }
    internal static OcaProxyStatus WorkerProxyEndSetEnabled(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus WorkerProxyDeletePort(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaWorker", "DeletePort", (IntPtr)a1); }
    internal static OcaProxyStatus WorkerProxyEndDeletePort(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// The port pointer goes first and the name pointer second, both as IntPtr addresses; the data
    /// they point to is not read here.
    /// </summary>
    internal static OcaProxyStatus WorkerProxySetPortName(void* p, void* a1, void* a2) { return OcaProxyNative.Call(p, "OcaWorker", "SetPortName", (IntPtr)a1, (IntPtr)a2); }
    internal static OcaProxyStatus WorkerProxyEndSetPortName(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// The label arrives as a raw pointer and only its address is forwarded.
    /// </summary>
    internal static OcaProxyStatus WorkerProxySetLabel(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaWorker", "SetLabel", (IntPtr)a1); }
    internal static OcaProxyStatus WorkerProxyEndSetLabel(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus WorkerProxySetLatency(void* p, float a1) { return OcaProxyNative.Call(p, "OcaWorker", "SetLatency", a1); }
    internal static OcaProxyStatus WorkerProxyEndSetLatency(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

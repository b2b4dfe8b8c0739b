/*
 * These are instance methods rather than pointer-taking static wrappers, so every call and End
 * reaches the native side through the struct's own Model field, passed as the target to
 * OcaProxyNative.
 */
using System;

internal unsafe partial struct OcaStreamNetworkProxy
{
    internal IntPtr Model;
    /// <summary>
    /// The argument pointer is passed only as its address inside an IntPtr; the data it points to
    /// is not read here.
    /// </summary>
    internal OcaProxyStatus SetIDAdvertised(void* a0) { return OcaProxyNative.Call(Model, "OcaStreamNetwork", "SetIDAdvertised", (IntPtr)a0); }
    internal OcaProxyStatus EndSetIDAdvertised(uint handle) { return OcaProxyNative.End(Model, handle); }
    internal OcaProxyStatus ResetStatistics() { return OcaProxyNative.Call(Model, "OcaStreamNetwork", "ResetStatistics"); }
    internal OcaProxyStatus EndResetStatistics(uint handle) { return OcaProxyNative.End(Model, handle); }
    internal OcaProxyStatus EndSetSystemInterfaces(uint handle) { return OcaProxyNative.End(Model, handle); }
    internal OcaProxyStatus EndSetStreamConnectorsSource(uint handle) { return OcaProxyNative.End(Model, handle); }
    internal OcaProxyStatus EndSetStreamConnectorsSink(uint handle) { return OcaProxyNative.End(Model, handle); }
    internal OcaProxyStatus EndSetSignalChannelsSource(uint handle) { return OcaProxyNative.End(Model, handle); }
    internal OcaProxyStatus EndSetSignalChannelsSink(uint handle) { return OcaProxyNative.End(Model, handle); }
    /// <summary>
    /// Takes this struct's address inside fixed and passes it as the block, so Construct works on
    /// this very instance, and the pointer it returns is handed back.
    /// </summary>
    internal OcaStreamNetworkProxy* constructor(void* controller, ushort sessionID, uint targetONo) { fixed (OcaStreamNetworkProxy* p = &this) return OcaProxyNative.Construct<OcaStreamNetworkProxy>(p, controller, sessionID, targetONo); }
}

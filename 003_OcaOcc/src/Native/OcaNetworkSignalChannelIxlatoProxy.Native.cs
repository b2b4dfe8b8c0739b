/*
 * Shims for an OcaNetworkSignalChannelIxlato proxy: construction into a block the caller supplies,
 * plus the SetChannelLabel call and its paired end shim.
 */
using System;

internal unsafe partial struct OcaNetworkSignalChannelIxlatoProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* OcaNetworkSignalChannelIxlatoProxyConstruct<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    /// <summary>
    /// The label pointer is cast to IntPtr, so OcaProxyNative.Call receives the address, not the
    /// string.
    /// </summary>
    internal static OcaProxyStatus OcaNetworkSignalChannelIxlatoProxySetChannelLabel(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaNetworkSignalChannelIxlato", "SetChannelLabel", (IntPtr)a1); }
    internal static OcaProxyStatus OcaNetworkSignalChannelIxlatoProxyEndSetChannelLabel(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

/*
 * Shims for an OcaNetworkSignalChannel proxy. After construction into a block the caller supplies,
 * there is one shim per remote method of class "OcaNetworkSignalChannel", each with an End shim
 * that passes a handle to OcaProxyNative.End. ID arguments go as IntPtr addresses, network and
 * connector numbers as uint, and pin indexes as ushort.
 */
using System;

internal unsafe partial struct OcaNetworkSignalChannelProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* OcaNetworkSignalChannelProxyConstruct<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus OcaNetworkSignalChannelProxySetIDAdvertised(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaNetworkSignalChannel", "SetIDAdvertised", (IntPtr)a1); }
    internal static OcaProxyStatus OcaNetworkSignalChannelProxyEndSetIDAdvertised(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus OcaNetworkSignalChannelProxySetNetwork(void* p, uint a1) { return OcaProxyNative.Call(p, "OcaNetworkSignalChannel", "SetNetwork", a1); }
    internal static OcaProxyStatus OcaNetworkSignalChannelProxyEndSetNetwork(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// Sends the connector number and then the pin index, in that order. The device-side
    /// occ_ocanetworksignalchannel_addtoconnector stores the same pair in the ConnectorPins map.
    /// </summary>
    internal static OcaProxyStatus OcaNetworkSignalChannelProxyAddToConnector(void* p, uint a1, ushort a2) { return OcaProxyNative.Call(p, "OcaNetworkSignalChannel", "AddToConnector", a1, a2); }
    internal static OcaProxyStatus OcaNetworkSignalChannelProxyEndAddToConnector(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// Only the connector is sent, because the device-side map holds one pin per connector.
    /// </summary>
    internal static OcaProxyStatus OcaNetworkSignalChannelProxyRemoveFromConnector(void* p, uint a1) { return OcaProxyNative.Call(p, "OcaNetworkSignalChannel", "RemoveFromConnector", a1); }
    internal static OcaProxyStatus OcaNetworkSignalChannelProxyEndRemoveFromConnector(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus OcaNetworkSignalChannelProxySetRemoteChannelID(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaNetworkSignalChannel", "SetRemoteChannelID", (IntPtr)a1); }
    internal static OcaProxyStatus OcaNetworkSignalChannelProxyEndSetRemoteChannelID(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

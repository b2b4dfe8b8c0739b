/*
 * Proxy entry points for OcaMediaTransportNetwork. Construction binds a block to a controller, a
 * session and a target object number. Each set, control or delete call passes its arguments, under
 * the class name and method name, to OcaProxyNative.Call. Each End call finishes an operation by
 * its handle through OcaProxyNative.End. Pointer arguments are passed as IntPtr without being
 * read.
 */
using System;

internal unsafe partial struct OcaMediaTransportNetworkProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* MediaTransportNetworkProxyConstruct<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    /// <summary>
    /// Both arguments are native pointers, passed as IntPtr in their given order.
    /// </summary>
    internal static OcaProxyStatus MediaTransportNetworkProxySetPortName(void* p, void* a1, void* a2) { return OcaProxyNative.Call(p, "OcaMediaTransportNetwork", "SetPortName", (IntPtr)a1, (IntPtr)a2); }
    internal static OcaProxyStatus MediaTransportNetworkProxyEndSetPortName(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// The second argument is generic and passed through as given.
    /// </summary>
    internal static OcaProxyStatus MediaTransportNetworkProxyControlConnector<T2>(void* p, ushort a1, T2 a2) { return OcaProxyNative.Call(p, "OcaMediaTransportNetwork", "ControlConnector", a1, a2); }
    internal static OcaProxyStatus MediaTransportNetworkProxyEndControlConnector(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus MediaTransportNetworkProxyEndSetSourceConnectorPinMap(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus MediaTransportNetworkProxyEndSetSinkConnectorPinMap(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// The uint16 comes first, then the pointer as an IntPtr.
    /// </summary>
    internal static OcaProxyStatus MediaTransportNetworkProxySetConnectorConnection(void* p, ushort a1, void* a2) { return OcaProxyNative.Call(p, "OcaMediaTransportNetwork", "SetConnectorConnection", a1, (IntPtr)a2); }
    internal static OcaProxyStatus MediaTransportNetworkProxyEndSetConnectorConnection(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus MediaTransportNetworkProxySetConnectorCoding(void* p, ushort a1, void* a2) { return OcaProxyNative.Call(p, "OcaMediaTransportNetwork", "SetConnectorCoding", a1, (IntPtr)a2); }
    internal static OcaProxyStatus MediaTransportNetworkProxyEndSetConnectorCoding(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// The float follows the uint16 unchanged; the same shape is used for the alignment gain.
    /// </summary>
    internal static OcaProxyStatus MediaTransportNetworkProxySetConnectorAlignmentLevel(void* p, ushort a1, float a2) { return OcaProxyNative.Call(p, "OcaMediaTransportNetwork", "SetConnectorAlignmentLevel", a1, a2); }
    internal static OcaProxyStatus MediaTransportNetworkProxyEndSetConnectorAlignmentLevel(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus MediaTransportNetworkProxySetConnectorAlignmentGain(void* p, ushort a1, float a2) { return OcaProxyNative.Call(p, "OcaMediaTransportNetwork", "SetConnectorAlignmentGain", a1, a2); }
    internal static OcaProxyStatus MediaTransportNetworkProxyEndSetConnectorAlignmentGain(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// Takes only the uint16 argument.
    /// </summary>
    internal static OcaProxyStatus MediaTransportNetworkProxyDeleteConnector(void* p, ushort a1) { return OcaProxyNative.Call(p, "OcaMediaTransportNetwork", "DeleteConnector", a1); }
    internal static OcaProxyStatus MediaTransportNetworkProxyEndDeleteConnector(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

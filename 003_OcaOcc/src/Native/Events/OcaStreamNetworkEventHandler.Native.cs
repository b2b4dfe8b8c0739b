/*
 * Relays the stream network's native change notifications to OcaEventRaise.Raise. Every value
 * here, from the advertised node ID to the statistics, arrives as a native pointer and is passed
 * as an IntPtr address. That address comes after the session ID, context address and emitter
 * object number and before the change type, and nothing is dereferenced or copied in this file.
 */
using System;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    using Oca.Ocf.Interfaces;
    partial class OcaStreamNetworkEventHandler
    {
        /// <summary>
        /// Forwards all arguments to the base constructor.
        /// </summary>
        public OcaStreamNetworkEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// Only the node ID's address reaches Raise; a pointer type cannot be converted to object,
        /// so it is passed on as an IntPtr.
        /// </summary>
        internal unsafe void OnIDAdvertisedChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkNodeID* idAdvertised, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "IDAdvertisedChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)idAdvertised, changeType);

        /// <summary>
        /// The system interface ID list is relayed by address like the other lists.
        /// </summary>
        internal unsafe void OnSystemInterfacesChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaStreamNetworkProxyOcaNetworkSystemInterfaceIDList* interfaces, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SystemInterfacesChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)interfaces, changeType);

        /// <summary>
        /// The source and sink stream connector lists share one list type, and the signal channel
        /// lists use it too, so only the event literal distinguishes these four methods at Raise.
        /// </summary>
        internal unsafe void OnStreamConnectorsSourceChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaStreamNetworkProxyOcaONoList* streamConnectors, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StreamConnectorsSourceChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)streamConnectors, changeType);

        internal unsafe void OnStreamConnectorsSinkChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaStreamNetworkProxyOcaONoList* streamConnectors, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StreamConnectorsSinkChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)streamConnectors, changeType);

        internal unsafe void OnSignalChannelsSourceChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaStreamNetworkProxyOcaONoList* signalChannels, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SignalChannelsSourceChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)signalChannels, changeType);

        internal unsafe void OnSignalChannelsSinkChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaStreamNetworkProxyOcaONoList* signalChannels, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SignalChannelsSinkChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)signalChannels, changeType);

        /// <summary>
        /// Statistics arrive as a pointer to a native statistics struct, and the address is relayed
        /// without reading the struct.
        /// </summary>
        internal unsafe void OnStatisticsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkStatistics* statistics, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StatisticsChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)statistics, changeType);
    }
}

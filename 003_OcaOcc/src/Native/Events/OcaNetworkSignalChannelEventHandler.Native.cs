/*
 * Relays native callbacks of a network signal channel to OcaEventRaise.Raise, with one event name
 * each. The advertised and remote channel IDs and the connector pin map arrive as pointers and
 * leave as IntPtr addresses. The network number and the status arrive and leave as values.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Networking.Events
{
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Workers.Events;
    partial class OcaNetworkSignalChannelEventHandler
    {
        /// <summary>
        /// Passes every argument to the base constructor unchanged.
        /// </summary>
        public OcaNetworkSignalChannelEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The ID pointer is cast to IntPtr; the ID itself is not read here.
        /// </summary>
        internal unsafe void OnIDAdvertisedChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkSignalChannelID* idAdvertised, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "IDAdvertisedChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)idAdvertised, changeType);

        /// <summary>
        /// network is a uint, so it passes through without a cast.
        /// </summary>
        internal unsafe void OnNetworkChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, uint network, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "NetworkChanged", sessionID, (global::System.IntPtr)context, emitterONo, network, changeType);

        /// <summary>
        /// The pin map stays in native memory; only its address reaches Raise.
        /// </summary>
        internal unsafe void OnConnectorPinsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkSignalChannelProxyOcaONo_OcaStreamConnectorPinIndexMap* connectorPins, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ConnectorPinsChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)connectorPins, changeType);

        /// <summary>
        /// Uses the same ID pointer type as OnIDAdvertisedChanged, so only the event name
        /// distinguishes the two.
        /// </summary>
        internal unsafe void OnRemoteChannelIDChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkSignalChannelID* remoteChannelId, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "RemoteChannelIDChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)remoteChannelId, changeType);

        /// <summary>
        /// status is passed by value; only context needs an IntPtr cast.
        /// </summary>
        internal unsafe void OnStatusChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkSignalChannelStatus status, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StatusChanged", sessionID, (global::System.IntPtr)context, emitterONo, status, changeType);
    }
}

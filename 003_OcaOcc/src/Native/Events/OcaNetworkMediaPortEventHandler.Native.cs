/*
 * Relays native callbacks of a network media port to OcaEventRaise.Raise, each under its own event
 * name. Arguments that arrive as pointers, such as the advertised ID, the port map and the
 * connection list, are cast to IntPtr so only addresses are forwarded. Arguments that arrive by
 * value, such as the network object number, the source-or-sink setting and the status, are
 * forwarded as they are. Every callback carries session ID, context, emitter object number, new
 * value and change type in that order.
 */
using System;
using System.Collections.Concurrent;

namespace Oca.Occ.Proxies.Workers.Networking.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.Proxies.Workers.Events;
    using Oca.Occ.Proxies.Workers.Networking;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Network;
    using Oca.Occ.DataTypes.Network.Media;
    using Oca.Occ.DataTypes;
    partial class OcaNetworkMediaPortEventHandler
    {
        /// <summary>
        /// Hands its five arguments to the base constructor unchanged.
        /// </summary>
        public OcaNetworkMediaPortEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// network is a plain uint, so it is passed without a cast, unlike the pointer-based
        /// callbacks.
        /// </summary>
        internal unsafe void OnNetworkChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, uint network, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "NetworkChanged", sessionID, (global::System.IntPtr)context, emitterONo, network, changeType);

        /// <summary>
        /// The advertised ID pointer is forwarded as an IntPtr and is not read here.
        /// </summary>
        internal unsafe void OnIDAdvertisedChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkMediaPortID* idAdvertised, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "IDAdvertisedChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)idAdvertised, changeType);

        /// <summary>
        /// sourceOrSink is an enum value and passes through without a cast.
        /// </summary>
        internal unsafe void OnSourceOrSinkChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, OcaNetworkMediaSourceOrSink sourceOrSink, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SourceOrSinkChanged", sessionID, (global::System.IntPtr)context, emitterONo, sourceOrSink, changeType);

        /// <summary>
        /// theMap is forwarded by address only; its entries stay in native memory.
        /// </summary>
        internal unsafe void OnMapChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkMediaPortProxyOcaUint16_OcaPortIDMap* theMap, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "MapChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)theMap, changeType);

        /// <summary>
        /// The connection list pointer is cast to IntPtr, as in the other list callbacks.
        /// </summary>
        internal unsafe void OnConnectionsChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkMediaPortProxyOcaNetworkMediaConnectionList* connections, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ConnectionsChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)connections, changeType);

        /// <summary>
        /// status arrives by value, so only the context pointer needs casting.
        /// </summary>
        internal unsafe void OnStatusChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, OcaNetworkMediaPortStatus status, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StatusChanged", sessionID, (global::System.IntPtr)context, emitterONo, status, changeType);
    }
}

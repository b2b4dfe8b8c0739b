/*
 * Relays the stream connector's native property changes to OcaEventRaise.Raise under fixed event
 * names. The owner network number, source-or-sink choice and status pass by value. The advertised
 * ID, stream list and pin map arrive as native pointers and are passed only as IntPtr addresses,
 * after the session ID, context address and emitter object number.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;
    partial class OcaStreamConnectorEventHandler
    {
        /// <summary>
        /// Only chains to the base constructor.
        /// </summary>
        public OcaStreamConnectorEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The owner network arrives as a plain 32-bit number and is passed unchanged.
        /// </summary>
        internal unsafe void OnOwnerNetworkChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, UInt32 ownerNetwork, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "OwnerNetworkChanged", sessionID, (global::System.IntPtr)context, emitterONo, ownerNetwork, changeType);

        /// <summary>
        /// The pointer targets the nested __Internal type of OcaStreamConnectorID rather than that
        /// type itself, and only its address is relayed.
        /// </summary>
        internal unsafe void OnIDAdvertisedChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, Oca.Occ.DataTypes.Network.Media.OcaStreamConnectorID.__Internal* idAdvertised, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "IDAdvertisedChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)idAdvertised, changeType);

        internal unsafe void OnSourceOrSinkChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, OcaNetworkMediaSourceOrSink sourceOrSink, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SourceOrSinkChanged", sessionID, (global::System.IntPtr)context, emitterONo, sourceOrSink, changeType);

        internal unsafe void OnStreamsChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaStreamConnectorProxyOcaStreamList* streams, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StreamsChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)streams, changeType);

        /// <summary>
        /// The pin map pointer is relayed like the stream list: the cast to IntPtr carries the
        /// address, not the map entries.
        /// </summary>
        internal unsafe void OnPinsChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaStreamConnectorProxyOcaStreamConnectorPinIndex_OcaONoMap* pins, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "PinsChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)pins, changeType);

        internal unsafe void OnStatusChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, OcaStreamConnectorStatus status, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StatusChanged", sessionID, (global::System.IntPtr)context, emitterONo, status, changeType);
    }
}

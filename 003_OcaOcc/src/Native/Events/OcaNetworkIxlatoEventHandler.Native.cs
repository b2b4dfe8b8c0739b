/*
 * Relays native callbacks of a network Ixlato agent to OcaEventRaise.Raise under fixed event
 * names. The flow map arrives as a pointer and is passed on as an IntPtr address. Latency, maximum
 * latency and encoding arrive by value and are passed on unchanged. Each callback keeps the order
 * session ID, context, emitter, new value, change type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network;
    using Oca.Occ.DataTypes.Network.Media;
    using Oca.Occ.DataTypes.Worker;
    partial class OcaNetworkIxlatoEventHandler
    {
        /// <summary>
        /// Forwards all five arguments unchanged to the base constructor.
        /// </summary>
        public OcaNetworkIxlatoEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The flow map pointer is cast to IntPtr; its entries are not read here.
        /// </summary>
        internal unsafe void OnFlowsChanged(ushort sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaNetworkIxlatoProxyOcaUint16_OcaNetworkIxlatoFlowMap* flows, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "FlowsChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)flows, changeType);

        /// <summary>
        /// maxLatency is a float passed by value, so no cast is involved.
        /// </summary>
        internal unsafe void OnMaxLatencyChanged(ushort sessionID, global::OcaBlob* context, UInt32 emitterONo, float maxLatency, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "MaxLatencyChanged", sessionID, (global::System.IntPtr)context, emitterONo, maxLatency, changeType);

        /// <summary>
        /// Has the same shape as OnMaxLatencyChanged; only the event name differs.
        /// </summary>
        internal unsafe void OnLatencyChanged(ushort sessionID, global::OcaBlob* context, UInt32 emitterONo, float latency, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "LatencyChanged", sessionID, (global::System.IntPtr)context, emitterONo, latency, changeType);

        /// <summary>
        /// encoding is passed by value, so only context needs an IntPtr cast.
        /// </summary>
        internal unsafe void OnEncodingChanged(ushort sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaEncoding encoding, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "EncodingChanged", sessionID, (global::System.IntPtr)context, emitterONo, encoding, changeType);
    }
}

/*
 * Gives the stream network Ixlato event handler a base-forwarding constructor and one relay that
 * raises LatencyChanged through OcaEventRaise.Raise.
 */
using System;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    using Oca.Ocf.Interfaces;
    partial class OcaStreamNetworkIxlatoEventHandler
    {
        public OcaStreamNetworkIxlatoEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The latency is a float passed as received; for example, 0.002f from emitter 4096 reaches
        /// Raise unchanged, next to the session ID, context address and change type.
        /// </summary>
        internal unsafe void OnLatencyChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float latency, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "LatencyChanged", sessionID, (global::System.IntPtr)context, emitterONo, latency, changeType);
    }
}

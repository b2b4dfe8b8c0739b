/*
 * Event data for a change in the local flows. Next to the session, context, emitter and change
 * type kept by the base, it exposes a dictionary of OmneoNetworkIxlatoLocalFlow entries keyed by
 * OcaUint16.
 */
using System.Collections.Generic;

namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;
    using Ixdalin.Omneo.DataTypes.Network;

    public sealed class OmneoNetworkIxlatoLocalFlowsChangedEventArgs : PropertyChangedEventArgs
    {
        private IDictionary<OcaUint16, OmneoNetworkIxlatoLocalFlow> m_flows;

        public IDictionary<OcaUint16, OmneoNetworkIxlatoLocalFlow> Flows
        {
            get { return m_flows; }
        }

        /// <summary>
        /// Keeps the passed dictionary reference as is, without copying. Whoever built the args and
        /// still holds the dictionary can alter what subscribers see, and a null argument gives a
        /// null Flows.
        /// </summary>
        internal OmneoNetworkIxlatoLocalFlowsChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, IDictionary<OcaUint16, OmneoNetworkIxlatoLocalFlow> flows, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_flows = flows;
        }
    }
}

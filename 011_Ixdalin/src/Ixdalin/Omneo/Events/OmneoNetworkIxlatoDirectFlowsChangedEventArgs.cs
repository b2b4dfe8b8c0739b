/*
 * Event data for a change in the direct flows. Next to the session, context, emitter and change
 * type kept by the base, it exposes a dictionary of OmneoNetworkIxlatoFlow entries keyed by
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

    public sealed class OmneoNetworkIxlatoDirectFlowsChangedEventArgs : PropertyChangedEventArgs
    {
        private IDictionary<OcaUint16, OmneoNetworkIxlatoFlow> m_flows;

        public IDictionary<OcaUint16, OmneoNetworkIxlatoFlow> Flows
        {
            get { return m_flows; }
        }

        /// <summary>
        /// Stores the caller's dictionary reference itself, not a copy, so later changes to that
        /// dictionary show through Flows. A null argument makes Flows return null.
        /// </summary>
        internal OmneoNetworkIxlatoDirectFlowsChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, IDictionary<OcaUint16, OmneoNetworkIxlatoFlow> flows, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_flows = flows;
        }
    }
}

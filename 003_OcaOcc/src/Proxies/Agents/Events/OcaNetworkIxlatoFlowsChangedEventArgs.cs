using System.Collections.Generic;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// Generated. OCA.12 Network Ixlato event arguments for FlowsChanged
    /// </summary>
    public sealed class OcaNetworkIxlatoFlowsChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// New value for the Flows property
        /// </summary>
        private IDictionary<OcaUint16, OcaNetworkIxlatoFlow> m_flows;

        /// <summary>
        /// New value for the Flows property
        /// </summary>
        public IDictionary<OcaUint16, OcaNetworkIxlatoFlow> Flows
        {
            get
            {
                // Each read returns the same dictionary instance given to the constructor, so
                // callers that mutate it affect every reader of this event.
                return m_flows;
            }
        }

        /// <summary>
        /// OcaNetworkIxlatoFlowsChangedEventArgs constructor
        /// </summary>
        /// <param name="sessionID">The sessionID</param>
        /// <param name="context">The event context</param>
        /// <param name="emitterONo">The source of the event</param>
        /// <param name="flows">New value for the Flows property</param>
        /// <param name="changeType">The type of change that occurred</param>
        internal OcaNetworkIxlatoFlowsChangedEventArgs(
            OcaSessionID sessionID,
            OcaBlob context,
            OcaONo emitterONo,
            IDictionary<OcaUint16, OcaNetworkIxlatoFlow> flows,
            OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // The dictionary reference is stored without a copy, and null is kept as null.
            m_flows = flows;
        }
    }
}


namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// Generated. OCA.12 Network Ixlato event arguments for LatencyChanged
    /// </summary>
    public sealed class OcaNetworkIxlatoLatencyChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// New value for the Latency property
        /// </summary>
        private OcaTimeInterval m_latency;

        /// <summary>
        /// New value for the Latency property
        /// </summary>
        public OcaTimeInterval Latency
        {
            get
            {
                // This returns the latency that was supplied at construction.
                return m_latency;
            }
        }

        /// <summary>
        /// OcaNetworkIxlatoLatencyChangedEventArgs constructor
        /// </summary>
        /// <param name="sessionID">The sessionID</param>
        /// <param name="context">The event context</param>
        /// <param name="emitterONo">The source of the event</param>
        /// <param name="latency">New value for the Latency property</param>
        /// <param name="changeType">The type of change that occurred</param>
        internal OcaNetworkIxlatoLatencyChangedEventArgs(
            OcaSessionID sessionID,
            OcaBlob context,
            OcaONo emitterONo,
            OcaTimeInterval latency,
            OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // The field is assigned only in this constructor.
            m_latency = latency;
        }
    }
}

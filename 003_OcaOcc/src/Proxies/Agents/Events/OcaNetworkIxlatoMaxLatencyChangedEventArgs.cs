
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// Generated. OCA.12 Network Ixlato event arguments for MaxLatencyChanged
    /// </summary>
    public sealed class OcaNetworkIxlatoMaxLatencyChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// New value for the MaxLatency property
        /// </summary>
        private OcaTimeInterval m_maxLatency;

        /// <summary>
        /// New value for the MaxLatency property
        /// </summary>
        public OcaTimeInterval MaxLatency
        {
            get
            {
                // This returns the value that was fixed at construction.
                return m_maxLatency;
            }
        }

        /// <summary>
        /// OcaNetworkIxlatoMaxLatencyChangedEventArgs constructor
        /// </summary>
        /// <param name="sessionID">The sessionID</param>
        /// <param name="context">The event context</param>
        /// <param name="emitterONo">The source of the event</param>
        /// <param name="maxLatency">New value for the MaxLatency property</param>
        /// <param name="changeType">The type of change that occurred</param>
        internal OcaNetworkIxlatoMaxLatencyChangedEventArgs(
            OcaSessionID sessionID,
            OcaBlob context,
            OcaONo emitterONo,
            OcaTimeInterval maxLatency,
            OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // The field is set only here, so the value the event reports never changes after it
            // has been raised.
            m_maxLatency = maxLatency;
        }
    }
}

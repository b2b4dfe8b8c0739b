
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// Generated. OCA.12 Network event arguments for StatisticsChanged
    /// </summary>
    public sealed class OcaNetworkStatisticsChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// New value for the Statistics property
        /// </summary>
        private OcaNetworkStatistics m_statistics;

        /// <summary>
        /// New value for the Statistics property
        /// </summary>
        public OcaNetworkStatistics Statistics
        {
            get
            {
                // This returns whatever was supplied at construction. The field is assigned
                // nowhere else in this class.
                return m_statistics;
            }
        }

        /// <summary>
        /// OcaNetworkStatisticsChangedEventArgs constructor
        /// </summary>
        /// <param name="sessionID">The sessionID</param>
        /// <param name="context">The event context</param>
        /// <param name="emitterONo">The source of the event</param>
        /// <param name="statistics">New value for the Statistics property</param>
        /// <param name="changeType">The type of change that occurred</param>
        internal OcaNetworkStatisticsChangedEventArgs(
            OcaSessionID sessionID,
            OcaBlob context,
            OcaONo emitterONo,
            OcaNetworkStatistics statistics,
            OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // The field is set once here and left unchanged for the life of the object.
            m_statistics = statistics;
        }
    }
}

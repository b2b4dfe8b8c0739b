using System.Collections.ObjectModel;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// Generated. OCA.12 Network event arguments for MediaPortsChanged
    /// </summary>
    public sealed class OcaNetworkMediaPortsChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// New value for the Media ports property
        /// </summary>
        private ReadOnlyCollection<OcaONo> m_mediaPorts;

        /// <summary>
        /// New value for the Media ports property
        /// </summary>
        public ReadOnlyCollection<OcaONo> MediaPorts
        {
            // Each read returns the same instance the constructor was given. A null passed in
            // comes back as null.
            get
            {
                return m_mediaPorts;
            }
        }

        /// <summary>
        /// OcaNetworkMediaPortsChangedEventArgs constructor
        /// </summary>
        /// <param name="sessionID">The sessionID</param>
        /// <param name="context">The event context</param>
        /// <param name="emitterONo">The source of the event</param>
        /// <param name="mediaPorts">New value for the Media ports property</param>
        /// <param name="changeType">The type of change that occurred</param>
        internal OcaNetworkMediaPortsChangedEventArgs(
            OcaSessionID sessionID,
            OcaBlob context,
            OcaONo emitterONo,
            ReadOnlyCollection<OcaONo> mediaPorts,
            OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // The reference is kept as passed, without a copy. Only this constructor writes the
            // field, so later events never alter an existing argument object.
            m_mediaPorts = mediaPorts;
        }
    }
}

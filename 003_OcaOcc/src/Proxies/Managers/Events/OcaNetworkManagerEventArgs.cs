using System.Collections.ObjectModel;
namespace Oca.Occ.Proxies.Managers.Events
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// Provides data for the OcaNetworkManagerNetworksChanged event.
    /// </summary>
    public sealed class OcaNetworkManagerNetworksChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the collection reference passed in; it is neither copied nor checked for null.
        /// </summary>
        private ReadOnlyCollection<OcaONo> m_networks;
        /// <summary>
        /// Gets the updated value of the event related property or method value.
        /// </summary>
        public ReadOnlyCollection<OcaONo> Networks { get { return m_networks; } }
        /// <summary>
        /// Internal, so only this assembly creates these arguments when a change event arrives.
        /// </summary>
        internal OcaNetworkManagerNetworksChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaONo> networks, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType):base(sessionID, context, emitterONo, changeType)
        {
            m_networks = networks;
        }
    }
    /// <summary>
    /// Provides data for the OcaNetworkManagerStreamNetworksChanged event.
    /// </summary>
    public sealed class OcaNetworkManagerStreamNetworksChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// The stream network list, kept as given by the caller.
        /// </summary>
        private ReadOnlyCollection<OcaONo> m_networks;
        /// <summary>
        /// Gets the updated value of the event related property or method value.
        /// </summary>
        public ReadOnlyCollection<OcaONo> Networks { get { return m_networks; } }
        internal OcaNetworkManagerStreamNetworksChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaONo> networks, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType):base(sessionID, context, emitterONo, changeType)
        {
            m_networks = networks;
        }
    }
    /// <summary>
    /// Provides data for the OcaNetworkManagerControlNetworksChanged event.
    /// </summary>
    public sealed class OcaNetworkManagerControlNetworksChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// The control network list, stored unchanged and possibly null.
        /// </summary>
        private ReadOnlyCollection<OcaONo> m_networks;
        /// <summary>
        /// Gets the updated value of the event related property or method value.
        /// </summary>
        public ReadOnlyCollection<OcaONo> Networks { get { return m_networks; } }
        internal OcaNetworkManagerControlNetworksChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaONo> networks, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType):base(sessionID, context, emitterONo, changeType)
        {
            m_networks = networks;
        }
    }
    /// <summary>
    /// Provides data for the OcaNetworkManagerMediaTransportNetworksChanged event.
    /// </summary>
    public sealed class OcaNetworkManagerMediaTransportNetworksChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// The media transport network list, stored without copying.
        /// </summary>
        private ReadOnlyCollection<OcaONo> m_networks;
        /// <summary>
        /// Gets the updated value of the event related property or method value.
        /// </summary>
        public ReadOnlyCollection<OcaONo> Networks { get { return m_networks; } }
        /// <summary>
        /// Shares its base arguments with the other change events: session, context, emitter and
        /// change type.
        /// </summary>
        internal OcaNetworkManagerMediaTransportNetworksChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaONo> networks, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType):base(sessionID, context, emitterONo, changeType)
        {
            m_networks = networks;
        }
    }
}

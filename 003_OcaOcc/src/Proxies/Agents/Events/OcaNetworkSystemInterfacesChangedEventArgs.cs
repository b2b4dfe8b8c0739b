using System.Collections.ObjectModel;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// Generated. OCA.12 Network event arguments for SystemInterfacesChanged
    /// </summary>
    public sealed class OcaNetworkSystemInterfacesChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// New value for the System interfaces property
        /// </summary>
        private ReadOnlyCollection<OcaNetworkSystemInterfaceID> m_interfaces;

        /// <summary>
        /// New value for the System interfaces property
        /// </summary>
        public ReadOnlyCollection<OcaNetworkSystemInterfaceID> Interfaces
        {
            // Each read returns the same collection instance the constructor was given. Nothing
            // here copies or filters it.
            get
            {
                return m_interfaces;
            }
        }

        /// <summary>
        /// OcaNetworkSystemInterfacesChangedEventArgs constructor
        /// </summary>
        /// <param name="sessionID">The sessionID</param>
        /// <param name="context">The event context</param>
        /// <param name="emitterONo">The source of the event</param>
        /// <param name="interfaces">New value for the System interfaces property</param>
        /// <param name="changeType">The type of change that occurred</param>
        internal OcaNetworkSystemInterfacesChangedEventArgs(
            OcaSessionID sessionID,
            OcaBlob context,
            OcaONo emitterONo,
            ReadOnlyCollection<OcaNetworkSystemInterfaceID> interfaces,
            OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // The reference is stored exactly as passed, including null. Only this constructor
            // assigns the field, so the value never changes after construction.
            m_interfaces = interfaces;
        }
    }
}

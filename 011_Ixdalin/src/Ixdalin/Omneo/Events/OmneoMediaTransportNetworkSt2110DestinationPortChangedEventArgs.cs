
/*
 * Event data for a changed destination port. The base class holds the session, context, emitter
 * object number and change type, and this class adds the new OcaUint16 port.
 */
namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;

    public sealed class OmneoMediaTransportNetworkSt2110DestinationPortChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaUint16 m_port;

        public OcaUint16 Port
        {
            get { return m_port; }
        }

        /// <summary>
        /// Internal constructor. The four shared values go to the base first, and then the port is
        /// stored, so Port is set before any subscriber can see the args.
        /// </summary>
        internal OmneoMediaTransportNetworkSt2110DestinationPortChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaUint16 port, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_port = port;
        }
    }
}

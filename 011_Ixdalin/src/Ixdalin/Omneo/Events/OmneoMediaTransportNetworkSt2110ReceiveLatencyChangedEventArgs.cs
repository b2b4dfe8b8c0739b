
/*
 * Event data for a changed receive latency. The base keeps the session, context, emitter object
 * number and change type, and this class adds the latency as an OcaUint32.
 */
namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;

    public sealed class OmneoMediaTransportNetworkSt2110ReceiveLatencyChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaUint32 m_latency;

        public OcaUint32 Latency
        {
            get { return m_latency; }
        }

        /// <summary>
        /// Internal constructor. The latency is stored after the base has taken the four shared
        /// values.
        /// </summary>
        internal OmneoMediaTransportNetworkSt2110ReceiveLatencyChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaUint32 latency, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_latency = latency;
        }
    }
}


/*
 * Event data for a change of transmit packet time. Despite that name, the value it carries is a
 * frame count per packet, an OcaUint16, beside the session, context, emitter and change type held
 * by the base.
 */
namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;

    public sealed class OmneoMediaTransportNetworkSt2110TransmitPacketTimeChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaUint16 m_framesPerPacket;

        public OcaUint16 FramesPerPacket
        {
            get { return m_framesPerPacket; }
        }

        /// <summary>
        /// Internal constructor. It stores the frame count as given; the value is not converted
        /// into a time here.
        /// </summary>
        internal OmneoMediaTransportNetworkSt2110TransmitPacketTimeChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaUint16 framesPerPacket, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_framesPerPacket = framesPerPacket;
        }
    }
}

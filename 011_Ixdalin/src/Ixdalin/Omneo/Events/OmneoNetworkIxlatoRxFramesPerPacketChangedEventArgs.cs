
/*
 * Event data for a change in the receive frames-per-packet count. The base class holds the
 * session, context, emitter object number and change type, and this class adds the OcaUint16
 * count.
 */
namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;

    public sealed class OmneoNetworkIxlatoRxFramesPerPacketChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaUint16 m_rxFramesPerPacket;

        public OcaUint16 RxFramesPerPacket
        {
            get { return m_rxFramesPerPacket; }
        }

        /// <summary>
        /// Internal constructor. The count is stored unchanged after the base takes the four shared
        /// values.
        /// </summary>
        internal OmneoNetworkIxlatoRxFramesPerPacketChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaUint16 rxFramesPerPacket, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_rxFramesPerPacket = rxFramesPerPacket;
        }
    }
}

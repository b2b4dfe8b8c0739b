
/*
 * Event data for a change in the transmit frames-per-packet count. The base class holds the
 * session, context, emitter object number and change type, and this class adds the OcaUint16
 * count.
 */
namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;

    public sealed class OmneoNetworkIxlatoTxFramesPerPacketChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaUint16 m_txFramesPerPacket;

        public OcaUint16 TxFramesPerPacket
        {
            get { return m_txFramesPerPacket; }
        }

        /// <summary>
        /// Internal constructor. The count is stored unchanged after the base takes the four shared
        /// values.
        /// </summary>
        internal OmneoNetworkIxlatoTxFramesPerPacketChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaUint16 txFramesPerPacket, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_txFramesPerPacket = txFramesPerPacket;
        }
    }
}

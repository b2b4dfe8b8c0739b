
/*
 * Event data for a change in transmit latency. Alongside the session, context, emitter object
 * number and change type kept by the base, it carries the latency as an OcaTimeInterval.
 */
namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;

    public sealed class OmneoNetworkIxlatoTxLatencyChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaTimeInterval m_txlatency;

        public OcaTimeInterval Txlatency
        {
            get { return m_txlatency; }
        }

        /// <summary>
        /// Internal, so only this assembly creates these args. It is the same OcaTimeInterval type
        /// that SetTxLatency on the network proxy accepts.
        /// </summary>
        internal OmneoNetworkIxlatoTxLatencyChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaTimeInterval txlatency, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_txlatency = txlatency;
        }
    }
}

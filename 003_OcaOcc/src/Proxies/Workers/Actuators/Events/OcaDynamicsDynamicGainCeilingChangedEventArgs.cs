
/*
 * Reports a new dynamic gain ceiling, an OcaDB value, for a dynamics object. The base
 * PropertyChangedEventArgs receives the session, context, emitter object number and change type;
 * this class adds only the ceiling value, which is set once and exposed read-only as GainCeiling.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    public sealed class OcaDynamicsDynamicGainCeilingChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaDB m_gainCeiling;
        public OcaDB GainCeiling
        {
            get { return this.m_gainCeiling; }
        }


        /// <summary>
        /// Internal constructor; the ceiling is stored unchanged and cannot be altered after
        /// construction.
        /// </summary>
        internal OcaDynamicsDynamicGainCeilingChangedEventArgs( OcaSessionID sessionID,
                                                                OcaBlob context,
                                                                OcaONo emitterONo,
                                                                OcaDB gainCeiling,
                                                                OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_gainCeiling = gainCeiling;
        }
    }

}


/*
 * Event arguments for a new dynamic gain floor of a dynamics object. The OcaDB floor is the only
 * data added to what PropertyChangedEventArgs keeps (session, context, emitter object number,
 * change type), and it is read-only through GainFloor once the internal constructor has set it.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    public sealed class OcaDynamicsDynamicGainFloorChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaDB m_gainFloor;
        public OcaDB GainFloor
        {
            get { return this.m_gainFloor; }
        }


        /// <summary>
        /// Internal; the floor value is stored unchanged alongside the base fields.
        /// </summary>
        internal OcaDynamicsDynamicGainFloorChangedEventArgs(   OcaSessionID sessionID,
                                                                OcaBlob context,
                                                                OcaONo emitterONo,
                                                                OcaDB gainFloor,
                                                                OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_gainFloor = gainFloor;
        }
    }

}


/*
 * Holds the current dynamic gain of a dynamics object, as an OcaDB, for a property-changed event.
 * The session, context, emitter object number and change type are handled by the
 * PropertyChangedEventArgs base; DynamicGain only returns the value given at construction.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    public sealed class OcaDynamicsDynamicGainChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaDB m_dynamicGain;
        public OcaDB DynamicGain
        {
            get { return this.m_dynamicGain; }
        }


        /// <summary>
        /// Only this assembly can create the arguments; the gain is stored unchanged.
        /// </summary>
        internal OcaDynamicsDynamicGainChangedEventArgs(    OcaSessionID sessionID,
                                                            OcaBlob context,
                                                            OcaONo emitterONo,
                                                            OcaDB dynamicGain,
                                                            OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_dynamicGain = dynamicGain;
        }
    }

}

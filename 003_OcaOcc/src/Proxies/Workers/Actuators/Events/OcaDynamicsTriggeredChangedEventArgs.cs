
/*
 * Carries the OcaBoolean triggered state of a dynamics object for a property-changed event.
 * Session, context, emitter object number and change type go to PropertyChangedEventArgs; the flag
 * is stored once and read through Triggered.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    public sealed class OcaDynamicsTriggeredChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaBoolean m_triggered;
        public OcaBoolean Triggered
        {
            get { return this.m_triggered; }
        }


        /// <summary>
        /// Internal constructor; the flag is stored exactly as received.
        /// </summary>
        internal OcaDynamicsTriggeredChangedEventArgs(  OcaSessionID sessionID,
                                                        OcaBlob context,
                                                        OcaONo emitterONo,
                                                        OcaBoolean triggered,
                                                        OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_triggered = triggered;
        }
    }

}


/*
 * Event payload for a changed hold time, an OcaTimeInterval, of a dynamics object. The common
 * event data is handed to the PropertyChangedEventArgs base, while the hold time sits in a private
 * field that HoldTime returns without change.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    public sealed class OcaDynamicsHoldTimeChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaTimeInterval m_holdTime;
        public OcaTimeInterval HoldTime
        {
            get { return this.m_holdTime; }
        }


        /// <summary>
        /// Internal constructor; the hold time is taken as given and never modified afterwards.
        /// </summary>
        internal OcaDynamicsHoldTimeChangedEventArgs(   OcaSessionID sessionID,
                                                        OcaBlob context,
                                                        OcaONo emitterONo,
                                                        OcaTimeInterval holdTime,
                                                        OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_holdTime = holdTime;
        }
    }

}


/*
 * Reports a changed release time, an OcaTimeInterval, of a dynamics object. The shared event data
 * goes to the PropertyChangedEventArgs base, and the release time is stored once by the internal
 * constructor and exposed read-only via ReleaseTime.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    public sealed class OcaDynamicsReleaseTimeChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaTimeInterval m_releaseTime;
        public OcaTimeInterval ReleaseTime
        {
            get { return this.m_releaseTime; }
        }


        /// <summary>
        /// Internal constructor; the release time is stored unchanged, and no setter exists to
        /// alter it later.
        /// </summary>
        internal OcaDynamicsReleaseTimeChangedEventArgs(    OcaSessionID sessionID,
                                                            OcaBlob context,
                                                            OcaONo emitterONo,
                                                            OcaTimeInterval releaseTime,
                                                            OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_releaseTime = releaseTime;
        }
    }

}

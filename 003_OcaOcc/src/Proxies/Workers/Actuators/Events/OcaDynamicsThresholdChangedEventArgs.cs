
/*
 * Event payload for a changed threshold of a dynamics object, typed as the Worker namespace's
 * OcaDBr. Session, context, emitter object number and change type are passed to the
 * PropertyChangedEventArgs base; the threshold is kept in a private field and returned by
 * Threshold.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    public sealed class OcaDynamicsThresholdChangedEventArgs : PropertyChangedEventArgs
    {
        private Oca.Occ.DataTypes.Worker.OcaDBr m_threshold;
        public Oca.Occ.DataTypes.Worker.OcaDBr Threshold
        {
            get { return this.m_threshold; }
        }


        /// <summary>
        /// Internal constructor; the threshold object is stored as passed, so Threshold returns
        /// that same argument.
        /// </summary>
        internal OcaDynamicsThresholdChangedEventArgs(  OcaSessionID sessionID,
                                                        OcaBlob context,
                                                        OcaONo emitterONo,
                                                        Oca.Occ.DataTypes.Worker.OcaDBr threshold,
                                                        OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_threshold = threshold;
        }
    }

}


/*
 * Carries the new attack-time value of a dynamics object along with the session ID, context blob,
 * emitter object number and change type, which go straight to the PropertyChangedEventArgs base.
 * The value is fixed at construction and can only be read afterwards through AttackTime.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    public sealed class OcaDynamicsAttackTimeChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaTimeInterval m_attackTime;
        public OcaTimeInterval AttackTime
        {
            get { return this.m_attackTime; }
        }


        /// <summary>
        /// Internal, so only code in this assembly can create these arguments; the attack time is
        /// stored unchanged.
        /// </summary>
        internal OcaDynamicsAttackTimeChangedEventArgs( OcaSessionID sessionID,
                                                        OcaBlob context,
                                                        OcaONo emitterONo,
                                                        OcaTimeInterval attackTime,
                                                        OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_attackTime = attackTime;
        }
    }

}

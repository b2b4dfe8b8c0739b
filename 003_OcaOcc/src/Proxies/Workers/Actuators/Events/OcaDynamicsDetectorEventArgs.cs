/*
 * Four sealed event-argument classes each carry one new dynamics-detector setting: the detection
 * law, or the attack, release or hold time. Each also carries the session ID, context blob,
 * emitter object number and change type, which go to the PropertyChangedEventArgs base. Each class
 * stores its value once in an internal constructor and exposes it through a get-only property with
 * no setter. Only code in this assembly can create them.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using global::Oca.Occ.DataTypes;
    using global::Oca.Occ.DataTypes.EventSubscription;
    using global::Oca.Occ.DataTypes.Framework;
    using global::Oca.Occ.DataTypes.Worker;
    using global::Oca.Occ.Proxies.Events;

    public sealed class OcaDynamicsDetectorDetectionLawChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaLevelDetectionLaw m_law;

        public OcaLevelDetectionLaw Law
        {
            get { return m_law; }
        }

        /// <summary>
        /// Passes the four shared values to the base constructor first, then keeps the law. No
        /// argument is validated.
        /// </summary>
        internal OcaDynamicsDetectorDetectionLawChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaLevelDetectionLaw law, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_law = law;
        }
    }

    public sealed class OcaDynamicsDetectorAttackTimeChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Each of the three time classes stores an OcaTimeInterval as received, with no check on
        /// its sign or range.
        /// </summary>
        private OcaTimeInterval m_attackTime;

        public OcaTimeInterval AttackTime
        {
            get { return m_attackTime; }
        }

        internal OcaDynamicsDetectorAttackTimeChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaTimeInterval attackTime, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_attackTime = attackTime;
        }
    }

    public sealed class OcaDynamicsDetectorReleaseTimeChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaTimeInterval m_releaseTime;

        public OcaTimeInterval ReleaseTime
        {
            get { return m_releaseTime; }
        }

        internal OcaDynamicsDetectorReleaseTimeChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaTimeInterval releaseTime, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_releaseTime = releaseTime;
        }
    }

    public sealed class OcaDynamicsDetectorHoldTimeChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaTimeInterval m_holdTime;

        public OcaTimeInterval HoldTime
        {
            get { return m_holdTime; }
        }

        internal OcaDynamicsDetectorHoldTimeChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaTimeInterval holdTime, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_holdTime = holdTime;
        }
    }
}

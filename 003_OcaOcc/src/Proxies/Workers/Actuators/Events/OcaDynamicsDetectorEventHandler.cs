/*
 * Dynamics-detector property changes are exposed as four typed events: law, attack time, release
 * time and hold time. Each event keeps its delegate chain in a private field, with synchronized
 * add and remove accessors. A protected raise_ method snapshots that field and invokes it. Native
 * callbacks reach the internal InternalOn methods, which carry the context as an OcaBlob pointer
 * and the times as raw floats, and pass everything unchanged to the matching On methods.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::Oca.HostInterface.Interfaces;
    using global::Oca.Occ.DataTypes;
    using global::Oca.Occ.DataTypes.Framework;
    using global::Oca.Ocf.Interfaces;

    public partial class OcaDynamicsDetectorEventHandler : OcaActuatorEventHandler
    {
        /// <summary>
        /// This protected parameterless constructor is for subclasses. Every event field begins
        /// null.
        /// </summary>
        protected OcaDynamicsDetectorEventHandler()
        {
        }

        /// <summary>
        /// Chains to the five-argument constructor using the static OcfHostInterface.Instance and
        /// DirectorInstance.Director.
        /// </summary>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaDynamicsDetectorEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
        {
        }

        /// <summary>
        /// Synchronized accessors lock on this instance, so they serialize with each other and with
        /// any other synchronized instance method of this object. The other three events repeat the
        /// pattern.
        /// </summary>
        public event EventHandler<OcaDynamicsDetectorDetectionLawChangedEventArgs> DetectionLawChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                // Combine builds a new chain. A null value leaves it as is, and a handler added
                // twice is called twice.
                m_DetectionLawChanged = System.Delegate.Combine(m_DetectionLawChanged, (System.Delegate)value) as EventHandler<OcaDynamicsDetectorDetectionLawChangedEventArgs>;
                // Keeps this instance reachable by the collector until the new chain has been
                // stored.
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                // Removes the last matching entry and ignores unknown handlers. Removing the only
                // handler resets the field to null.
                m_DetectionLawChanged = System.Delegate.Remove(m_DetectionLawChanged, (System.Delegate)value) as EventHandler<OcaDynamicsDetectorDetectionLawChangedEventArgs>;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Null means no subscribers, which raise_DetectionLawChanged checks before invoking.
        /// </summary>
        private EventHandler<OcaDynamicsDetectorDetectionLawChangedEventArgs> m_DetectionLawChanged;

        [SpecialName]
        protected void raise_DetectionLawChanged(object value0, OcaDynamicsDetectorDetectionLawChangedEventArgs value1)
        {
            // Reading the field once lets the null check and the invoke see the same chain, even
            // if another thread changes subscriptions in between.
            var handler = m_DetectionLawChanged;
            // An exception from one handler ends the call and skips the handlers after it.
            if (handler != null)
                handler.Invoke(value0, value1);
        }

        public event EventHandler<OcaDynamicsDetectorAttackTimeChangedEventArgs> AttackTimeChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                m_AttackTimeChanged = System.Delegate.Combine(m_AttackTimeChanged, (System.Delegate)value) as EventHandler<OcaDynamicsDetectorAttackTimeChangedEventArgs>;
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                m_AttackTimeChanged = System.Delegate.Remove(m_AttackTimeChanged, (System.Delegate)value) as EventHandler<OcaDynamicsDetectorAttackTimeChangedEventArgs>;
                GC.KeepAlive(this);
            }
        }
        private EventHandler<OcaDynamicsDetectorAttackTimeChangedEventArgs> m_AttackTimeChanged;

        [SpecialName]
        protected void raise_AttackTimeChanged(object value0, OcaDynamicsDetectorAttackTimeChangedEventArgs value1)
        {
            var handler = m_AttackTimeChanged;
            if (handler != null)
                handler.Invoke(value0, value1);
        }

        public event EventHandler<OcaDynamicsDetectorReleaseTimeChangedEventArgs> ReleaseTimeChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                m_ReleaseTimeChanged = System.Delegate.Combine(m_ReleaseTimeChanged, (System.Delegate)value) as EventHandler<OcaDynamicsDetectorReleaseTimeChangedEventArgs>;
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                m_ReleaseTimeChanged = System.Delegate.Remove(m_ReleaseTimeChanged, (System.Delegate)value) as EventHandler<OcaDynamicsDetectorReleaseTimeChangedEventArgs>;
                GC.KeepAlive(this);
            }
        }
        private EventHandler<OcaDynamicsDetectorReleaseTimeChangedEventArgs> m_ReleaseTimeChanged;

        [SpecialName]
        protected void raise_ReleaseTimeChanged(object value0, OcaDynamicsDetectorReleaseTimeChangedEventArgs value1)
        {
            var handler = m_ReleaseTimeChanged;
            if (handler != null)
                handler.Invoke(value0, value1);
        }

        public event EventHandler<OcaDynamicsDetectorHoldTimeChangedEventArgs> HoldTimeChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                m_HoldTimeChanged = System.Delegate.Combine(m_HoldTimeChanged, (System.Delegate)value) as EventHandler<OcaDynamicsDetectorHoldTimeChangedEventArgs>;
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                m_HoldTimeChanged = System.Delegate.Remove(m_HoldTimeChanged, (System.Delegate)value) as EventHandler<OcaDynamicsDetectorHoldTimeChangedEventArgs>;
                GC.KeepAlive(this);
            }
        }
        private EventHandler<OcaDynamicsDetectorHoldTimeChangedEventArgs> m_HoldTimeChanged;

        [SpecialName]
        protected void raise_HoldTimeChanged(object value0, OcaDynamicsDetectorHoldTimeChangedEventArgs value1)
        {
            var handler = m_HoldTimeChanged;
            if (handler != null)
                handler.Invoke(value0, value1);
        }

        /// <summary>
        /// law arrives already in the native enum type and is forwarded without conversion.
        /// </summary>
        internal unsafe void InternalOnDetectionLawChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaLevelDetectionLaw law, global::OcaPropertyChangeType changeType)
        {
            OnDetectionLawChanged(sessionID, context, emitterONo, law, changeType);
        }

        /// <summary>
        /// attackTime arrives as a raw float rather than an OcaTimeInterval and is passed on
        /// unchanged. The release and hold forwarders below do the same.
        /// </summary>
        internal unsafe void InternalOnAttackTimeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float attackTime, global::OcaPropertyChangeType changeType)
        {
            OnAttackTimeChanged(sessionID, context, emitterONo, attackTime, changeType);
        }

        internal unsafe void InternalOnReleaseTimeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float releaseTime, global::OcaPropertyChangeType changeType)
        {
            OnReleaseTimeChanged(sessionID, context, emitterONo, releaseTime, changeType);
        }

        internal unsafe void InternalOnHoldTimeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float holdTime, global::OcaPropertyChangeType changeType)
        {
            OnHoldTimeChanged(sessionID, context, emitterONo, holdTime, changeType);
        }
    }
}

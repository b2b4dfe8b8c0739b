/*
 * Native property-change callbacks for a dynamics curve come in through the internal InternalOn
 * methods, which pass the session ID, context blob pointer, emitter object number, new value and
 * change type unchanged to the matching On methods. Subscribers attach to six typed events, and
 * each event keeps its delegate chain in a private field. The add and remove accessors run
 * synchronized on the instance. The protected raise_ methods read that field once and invoke the
 * chain only when it is non-null. The obsolete public constructor fills in the static host
 * interface and director.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::System.Security;
    using global::Oca.HostInterface.Interfaces;
    using global::Oca.Occ.DataTypes;
    using global::Oca.Occ.DataTypes.Framework;
    using global::Oca.Occ.DataTypes.Worker;
    using global::Oca.Occ.Proxies.Events;
    using global::Oca.Ocf.Interfaces;

    public partial class OcaDynamicsCurveEventHandler : OcaActuatorEventHandler    {
        /// <summary>
        /// Arguments arrive in native layout: a ushort session ID, a raw OcaBlob pointer and a uint
        /// object number rather than the managed wrapper types. The pointer is passed on as is,
        /// with no null check here.
        /// </summary>
        internal unsafe void InternalOnNSegmentsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, byte nSegments, global::OcaPropertyChangeType changeType)
        {
            OnNSegmentsChanged(sessionID, context, emitterONo, nSegments, changeType);
        }
        
        /// <summary>
        /// The threshold list arrives as a pointer to native list storage and is forwarded without
        /// being read or copied here.
        /// </summary>
        internal unsafe void InternalOnThresholdChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaDynamicsCurveProxyOcaDBrList* threshold, global::OcaPropertyChangeType changeType)
        {
            OnThresholdChanged(sessionID, context, emitterONo, threshold, changeType);
        }
        
        /// <summary>
        /// The floor value arrives as a plain float named limit. The ceiling forwarder below has
        /// the same shape.
        /// </summary>
        internal unsafe void InternalOnDynamicGainFloorChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float limit, global::OcaPropertyChangeType changeType)
        {
            OnDynamicGainFloorChanged(sessionID, context, emitterONo, limit, changeType);
        }
        
        internal unsafe void InternalOnDynamicGainCeilingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float limit, global::OcaPropertyChangeType changeType)
        {
            OnDynamicGainCeilingChanged(sessionID, context, emitterONo, limit, changeType);
        }
        
        /// <summary>
        /// The parameterless constructor for subclasses sets nothing up, so all six event fields
        /// start null and every raise_ call does nothing until a handler subscribes.
        /// </summary>
        protected OcaDynamicsCurveEventHandler()
        {
        }
        
        /// <summary>
        /// Chains to the five-argument constructor with the static OcfHostInterface.Instance and
        /// DirectorInstance.Director, so both must already be set up when this runs.
        /// </summary>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaDynamicsCurveEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
        {
        }

        /// <summary>
        /// The accessors are marked Synchronized, so they lock on this instance. A concurrent add
        /// and remove therefore cannot both read the old chain and lose one change. Every event in
        /// this class repeats the pattern.
        /// </summary>
        public event EventHandler<OcaDynamicsCurveNSegmentsChangedEventArgs> NSegmentsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                // Combine returns a new chain. Adding null leaves it unchanged, and adding the
                // same handler twice makes it run twice.
                m_NSegmentsChanged = System.Delegate.Combine(m_NSegmentsChanged, (System.Delegate)value) as EventHandler<OcaDynamicsCurveNSegmentsChangedEventArgs>;
                // Keeps this instance reachable by the garbage collector until the new chain has
                // been stored.
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                // Remove drops the last matching entry. Removing a handler that was never added
                // changes nothing, and removing the only handler sets the field back to null.
                m_NSegmentsChanged = System.Delegate.Remove(m_NSegmentsChanged, (System.Delegate)value) as EventHandler<OcaDynamicsCurveNSegmentsChangedEventArgs>;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Null means no subscribers; the raise_ method checks for this before invoking.
        /// </summary>
        private EventHandler<OcaDynamicsCurveNSegmentsChangedEventArgs> m_NSegmentsChanged;

        [SpecialName]
        protected void raise_NSegmentsChanged(object value0, OcaDynamicsCurveNSegmentsChangedEventArgs value1)
        {
            // Copying the field to a local means a concurrent remove between the check and the
            // call cannot cause a null dereference. A handler removed after the copy may still run
            // once.
            var handler = m_NSegmentsChanged;
            // A handler that throws stops the handlers after it in the chain, and the exception
            // reaches the caller of raise_.
            if (handler != null)
                handler.Invoke(value0, value1);
        }

        public event EventHandler<OcaDynamicsCurveThresholdChangedEventArgs> ThresholdChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                m_ThresholdChanged = System.Delegate.Combine(m_ThresholdChanged, (System.Delegate)value) as EventHandler<OcaDynamicsCurveThresholdChangedEventArgs>;
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                m_ThresholdChanged = System.Delegate.Remove(m_ThresholdChanged, (System.Delegate)value) as EventHandler<OcaDynamicsCurveThresholdChangedEventArgs>;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Like the other event fields, this is null until the first subscription and null again
        /// after the last removal.
        /// </summary>
        private EventHandler<OcaDynamicsCurveThresholdChangedEventArgs> m_ThresholdChanged;

        [SpecialName]
        protected void raise_ThresholdChanged(object value0, OcaDynamicsCurveThresholdChangedEventArgs value1)
        {
            var handler = m_ThresholdChanged;
            if (handler != null)
                handler.Invoke(value0, value1);
        }

        public event EventHandler<OcaDynamicsCurveSlopeChangedEventArgs> SlopeChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                m_SlopeChanged = System.Delegate.Combine(m_SlopeChanged, (System.Delegate)value) as EventHandler<OcaDynamicsCurveSlopeChangedEventArgs>;
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                m_SlopeChanged = System.Delegate.Remove(m_SlopeChanged, (System.Delegate)value) as EventHandler<OcaDynamicsCurveSlopeChangedEventArgs>;
                GC.KeepAlive(this);
            }
        }
        private EventHandler<OcaDynamicsCurveSlopeChangedEventArgs> m_SlopeChanged;

        [SpecialName]
        protected void raise_SlopeChanged(object value0, OcaDynamicsCurveSlopeChangedEventArgs value1)
        {
            var handler = m_SlopeChanged;
            if (handler != null)
                handler.Invoke(value0, value1);
        }

        public event EventHandler<OcaDynamicsCurveKneeParameterChangedEventArgs> KneeParameterChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                m_KneeParameterChanged = System.Delegate.Combine(m_KneeParameterChanged, (System.Delegate)value) as EventHandler<OcaDynamicsCurveKneeParameterChangedEventArgs>;
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                m_KneeParameterChanged = System.Delegate.Remove(m_KneeParameterChanged, (System.Delegate)value) as EventHandler<OcaDynamicsCurveKneeParameterChangedEventArgs>;
                GC.KeepAlive(this);
            }
        }
        private EventHandler<OcaDynamicsCurveKneeParameterChangedEventArgs> m_KneeParameterChanged;

        [SpecialName]
        protected void raise_KneeParameterChanged(object value0, OcaDynamicsCurveKneeParameterChangedEventArgs value1)
        {
            var handler = m_KneeParameterChanged;
            if (handler != null)
                handler.Invoke(value0, value1);
        }

        public event EventHandler<OcaDynamicsCurveDynamicGainFloorChangedEventArgs> DynamicGainFloorChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                m_DynamicGainFloorChanged = System.Delegate.Combine(m_DynamicGainFloorChanged, (System.Delegate)value) as EventHandler<OcaDynamicsCurveDynamicGainFloorChangedEventArgs>;
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                m_DynamicGainFloorChanged = System.Delegate.Remove(m_DynamicGainFloorChanged, (System.Delegate)value) as EventHandler<OcaDynamicsCurveDynamicGainFloorChangedEventArgs>;
                GC.KeepAlive(this);
            }
        }
        private EventHandler<OcaDynamicsCurveDynamicGainFloorChangedEventArgs> m_DynamicGainFloorChanged;

        [SpecialName]
        protected void raise_DynamicGainFloorChanged(object value0, OcaDynamicsCurveDynamicGainFloorChangedEventArgs value1)
        {
            var handler = m_DynamicGainFloorChanged;
            if (handler != null)
                handler.Invoke(value0, value1);
        }

        public event EventHandler<OcaDynamicsCurveDynamicGainCeilingChangedEventArgs> DynamicGainCeilingChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                m_DynamicGainCeilingChanged = System.Delegate.Combine(m_DynamicGainCeilingChanged, (System.Delegate)value) as EventHandler<OcaDynamicsCurveDynamicGainCeilingChangedEventArgs>;
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                m_DynamicGainCeilingChanged = System.Delegate.Remove(m_DynamicGainCeilingChanged, (System.Delegate)value) as EventHandler<OcaDynamicsCurveDynamicGainCeilingChangedEventArgs>;
                GC.KeepAlive(this);
            }
        }
        private EventHandler<OcaDynamicsCurveDynamicGainCeilingChangedEventArgs> m_DynamicGainCeilingChanged;

        [SpecialName]
        protected void raise_DynamicGainCeilingChanged(object value0, OcaDynamicsCurveDynamicGainCeilingChangedEventArgs value1)
        {
            var handler = m_DynamicGainCeilingChanged;
            if (handler != null)
                handler.Invoke(value0, value1);
        }
    }
}

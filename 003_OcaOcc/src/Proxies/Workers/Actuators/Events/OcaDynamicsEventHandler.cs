using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Concurrent;
using System.Runtime;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using OCA = Oca;
    using NO = Oca.Occ;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using OCP = Oca.Occ.Proxies;
    using OCPA = Oca.Occ.Proxies.Workers.Actuators;
    using OCPAE = Oca.Occ.Proxies.Workers.Actuators.Events;
    using OCPW = Oca.Occ.Proxies.Workers;
    using OCPWE = Oca.Occ.Proxies.Workers.Events;
    /// <summary>
    /// <para>
    /// Event handler class for <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaDynamics"/> and all derived types.
    /// </para>
    /// <para>
    /// Receives events from remote instances of <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaDynamics"/> objects.
    /// </para>
    /// </summary>
    /// <example>
    /// <para>
    /// A simple example on how to subscribe for events.
    /// </para>
    /// <para>
    /// An example on how to unsubscribe from events. 
    /// </para>
    /// <code source="..\OcaDocSupport\Examples\DynamicsEventExamples.cs"/>
    /// </example>
    public partial class OcaDynamicsEventHandler : OcaActuatorEventHandler
    {
        /// <summary>
        /// Method called when an instance of this class is constructed.
        /// </summary>
        protected OcaDynamicsEventHandler()
            : base()
        {
        }

        /// <summary>
        /// Method called when this instance is instantiated out of existing data.  Used during Object Cloning.
        /// </summary>
        /// <param name="objectNumber">The dynamic object number assigned to this object by the OCA Device.</param>
        /// <param name="lockable">Emit notifications when the object is locked or unlocked.</param>
        /// <param name="role">A string corresponding to the OCA Object instance.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaDynamicsEventHandler(OcaONo objectNumber, OCA.Occ.DataTypes.OcaBoolean lockable, OCA.Occ.DataTypes.OcaString role)
          : this(OCA.HostInterface.Interfaces.OcfHostInterface.Instance, OCA.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        {
        }

        /// <summary>
        /// Event handler for <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaDynamics.TriggeredProperty"/>.
        /// </summary>
        /// <example>
        /// <para>
        /// A simple example on how to subscribe for events.
        /// </para>
        /// <code source="..\OcaDocSupport\Examples\DynamicsEventExamples.cs" region="SubscribeTriggeredChanged"/>
        /// </example>
        public event EventHandler<OcaDynamicsTriggeredChangedEventArgs> TriggeredChanged;

        /// <summary>
        /// The delegate is read once by the null-conditional call, so a subscriber detaching on
        /// another thread between the check and the call cannot cause a NullReferenceException.
        /// With no subscribers, nothing is raised.
        /// </summary>
        protected void raise_TriggeredChanged(object sender, OcaDynamicsTriggeredChangedEventArgs e) => TriggeredChanged?.Invoke(sender, e);

        /// <summary>
        /// Event handler for <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaDynamics.DynamicGainProperty"/>.
        /// </summary>
        /// <example>
        /// <para>
        /// A simple example on how to subscribe for events.
        /// </para>
        /// <code source="..\OcaDocSupport\Examples\DynamicsEventExamples.cs" region="SubscribeDynamicGainChanged"/>
        /// </example>
        public event EventHandler<OcaDynamicsDynamicGainChangedEventArgs> DynamicGainChanged;

        /// <summary>
        /// Same single-read pattern as TriggeredChanged: the event is skipped when no handler is
        /// attached, and the sender and args are passed on unchanged.
        /// </summary>
        protected void raise_DynamicGainChanged(object sender, OcaDynamicsDynamicGainChangedEventArgs e) => DynamicGainChanged?.Invoke(sender, e);

        /// <summary>
        /// Event handler for <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaDynamics.FunctionProperty"/>.
        /// </summary>
        /// <example>
        /// <para>
        /// A simple example on how to subscribe for events.
        /// </para>
        /// <code source="..\OcaDocSupport\Examples\DynamicsEventExamples.cs" region="SubscribeFunctionChanged"/>
        /// </example>
        public event EventHandler<OcaDynamicsFunctionChangedEventArgs> FunctionChanged;

        /// <summary>
        /// Raises FunctionChanged to the handlers attached at the moment of the call. Handlers
        /// added during dispatch are not called for this notification.
        /// </summary>
        protected void raise_FunctionChanged(object sender, OcaDynamicsFunctionChangedEventArgs e) => FunctionChanged?.Invoke(sender, e);

        /// <summary>
        /// Event handler for <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaDynamics.RatioProperty"/>.
        /// </summary>
        /// <example>
        /// <para>
        /// A simple example on how to subscribe for events.
        /// </para>
        /// <code source="..\OcaDocSupport\Examples\DynamicsEventExamples.cs" region="SubscribeRatioChanged"/>
        /// </example>
        public event EventHandler<OcaDynamicsRatioChangedEventArgs> RatioChanged;

        /// <summary>
        /// Handlers run synchronously on the caller's thread, so an exception thrown by one handler
        /// stops the rest and reaches the caller.
        /// </summary>
        protected void raise_RatioChanged(object sender, OcaDynamicsRatioChangedEventArgs e) => RatioChanged?.Invoke(sender, e);

        /// <summary>
        /// Event handler for <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaDynamics.ThresholdProperty"/>.
        /// </summary>
        /// <example>
        /// <para>
        /// A simple example on how to subscribe for events.
        /// </para>
        /// <code source="..\OcaDocSupport\Examples\DynamicsEventExamples.cs" region="SubscribeThresholdChanged"/>
        /// </example>
        public event EventHandler<OcaDynamicsThresholdChangedEventArgs> ThresholdChanged;

        /// <summary>
        /// Same pattern as the other raise methods; with no subscribers the threshold notification
        /// is dropped.
        /// </summary>
        protected void raise_ThresholdChanged(object sender, OcaDynamicsThresholdChangedEventArgs e) => ThresholdChanged?.Invoke(sender, e);

        /// <summary>
        /// Event handler for <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaDynamics.ThresholdPresentationUnitsProperty"/>.
        /// </summary>
        /// <example>
        /// <para>
        /// A simple example on how to subscribe for events.
        /// </para>
        /// <code source="..\OcaDocSupport\Examples\DynamicsEventExamples.cs" region="SubscribeThresholdPresentationUnitsChanged"/>
        /// </example>
        public event EventHandler<OcaDynamicsThresholdPresentationUnitsChangedEventArgs> ThresholdPresentationUnitsChanged;

        /// <summary>
        /// Raises ThresholdPresentationUnitsChanged only when at least one handler is attached.
        /// </summary>
        protected void raise_ThresholdPresentationUnitsChanged(object sender, OcaDynamicsThresholdPresentationUnitsChangedEventArgs e) => ThresholdPresentationUnitsChanged?.Invoke(sender, e);

        /// <summary>
        /// Event handler for <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaDynamics.DetectorLawProperty"/>.
        /// </summary>
        /// <example>
        /// <para>
        /// A simple example on how to subscribe for events.
        /// </para>
        /// <code source="..\OcaDocSupport\Examples\DynamicsEventExamples.cs" region="SubscribeDetectorLawChanged"/>
        /// </example>
        public event EventHandler<OcaDynamicsDetectorLawChangedEventArgs> DetectorLawChanged;

        /// <summary>
        /// Raises DetectorLawChanged only when at least one handler is attached.
        /// </summary>
        protected void raise_DetectorLawChanged(object sender, OcaDynamicsDetectorLawChangedEventArgs e) => DetectorLawChanged?.Invoke(sender, e);

        /// <summary>
        /// Event handler for <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaDynamics.AttackTimeProperty"/>.
        /// </summary>
        /// <example>
        /// <para>
        /// A simple example on how to subscribe for events.
        /// </para>
        /// <code source="..\OcaDocSupport\Examples\DynamicsEventExamples.cs" region="SubscribeAttackTimeChanged"/>
        /// </example>
        public event EventHandler<OcaDynamicsAttackTimeChangedEventArgs> AttackTimeChanged;

        /// <summary>
        /// Raises AttackTimeChanged only when at least one handler is attached.
        /// </summary>
        protected void raise_AttackTimeChanged(object sender, OcaDynamicsAttackTimeChangedEventArgs e) => AttackTimeChanged?.Invoke(sender, e);

        /// <summary>
        /// Event handler for <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaDynamics.ReleaseTimeProperty"/>.
        /// </summary>
        /// <example>
        /// <para>
        /// A simple example on how to subscribe for events.
        /// </para>
        /// <code source="..\OcaDocSupport\Examples\DynamicsEventExamples.cs" region="SubscribeReleaseTimeChanged"/>
        /// </example>
        public event EventHandler<OcaDynamicsReleaseTimeChangedEventArgs> ReleaseTimeChanged;

        /// <summary>
        /// Raises ReleaseTimeChanged only when at least one handler is attached.
        /// </summary>
        protected void raise_ReleaseTimeChanged(object sender, OcaDynamicsReleaseTimeChangedEventArgs e) => ReleaseTimeChanged?.Invoke(sender, e);

        /// <summary>
        /// Event handler for <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaDynamics.HoldTimeProperty"/>.
        /// </summary>
        /// <example>
        /// <para>
        /// A simple example on how to subscribe for events.
        /// </para>
        /// <code source="..\OcaDocSupport\Examples\DynamicsEventExamples.cs" region="SubscribeHoldTimeChanged"/>
        /// </example>
        public event EventHandler<OcaDynamicsHoldTimeChangedEventArgs> HoldTimeChanged;

        /// <summary>
        /// Raises HoldTimeChanged only when at least one handler is attached.
        /// </summary>
        protected void raise_HoldTimeChanged(object sender, OcaDynamicsHoldTimeChangedEventArgs e) => HoldTimeChanged?.Invoke(sender, e);

        /// <summary>
        /// Event handler for <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaDynamics.DynamicGainCeilingProperty"/>.
        /// </summary>
        /// <example>
        /// <para>
        /// A simple example on how to subscribe for events.
        /// </para>
        /// <code source="..\OcaDocSupport\Examples\DynamicsEventExamples.cs" region="SubscribeDynamicGainCeilingChanged"/>
        /// </example>
        public event EventHandler<OcaDynamicsDynamicGainCeilingChangedEventArgs> DynamicGainCeilingChanged;

        /// <summary>
        /// Raises DynamicGainCeilingChanged only when at least one handler is attached.
        /// </summary>
        protected void raise_DynamicGainCeilingChanged(object sender, OcaDynamicsDynamicGainCeilingChangedEventArgs e) => DynamicGainCeilingChanged?.Invoke(sender, e);

        /// <summary>
        /// Event handler for <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaDynamics.DynamicGainFloorProperty"/>.
        /// </summary>
        /// <example>
        /// <para>
        /// A simple example on how to subscribe for events.
        /// </para>
        /// <code source="..\OcaDocSupport\Examples\DynamicsEventExamples.cs" region="SubscribeDynamicGainFloorChanged"/>
        /// </example>
        public event EventHandler<OcaDynamicsDynamicGainFloorChangedEventArgs> DynamicGainFloorChanged;

        /// <summary>
        /// Raises DynamicGainFloorChanged only when at least one handler is attached.
        /// </summary>
        protected void raise_DynamicGainFloorChanged(object sender, OcaDynamicsDynamicGainFloorChangedEventArgs e) => DynamicGainFloorChanged?.Invoke(sender, e);

        /// <summary>
        /// Event handler for <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaDynamics.KneeParameterProperty"/>.
        /// </summary>
        /// <example>
        /// <para>
        /// A simple example on how to subscribe for events.
        /// </para>
        /// <code source="..\OcaDocSupport\Examples\DynamicsEventExamples.cs" region="SubscribeKneeParameterChanged"/>
        /// </example>
        public event EventHandler<OcaDynamicsKneeParameterChangedEventArgs> KneeParameterChanged;

        /// <summary>
        /// Raises KneeParameterChanged only when at least one handler is attached.
        /// </summary>
        protected void raise_KneeParameterChanged(object sender, OcaDynamicsKneeParameterChangedEventArgs e) => KneeParameterChanged?.Invoke(sender, e);

        /// <summary>
        /// Event handler for <see cref="Oca.Occ.ControlClasses.Workers.Actuators.OcaDynamics.SlopeProperty"/>.
        /// </summary>
        /// <example>
        /// <para>
        /// A simple example on how to subscribe for events.
        /// </para>
        /// <code source="..\OcaDocSupport\Examples\DynamicsEventExamples.cs" region="SubscribeSlopeChanged"/>
        /// </example>
        public event EventHandler<OcaDynamicsSlopeChangedEventArgs> SlopeChanged;

        /// <summary>
        /// Raises SlopeChanged only when at least one handler is attached.
        /// </summary>
        protected void raise_SlopeChanged(object sender, OcaDynamicsSlopeChangedEventArgs e) => SlopeChanged?.Invoke(sender, e);
        /// <summary>
        /// The internal entry points below take raw native arguments and forward them unchanged.
        /// The context pointer, and for the threshold the value pointer, go to the On... method
        /// as-is, with no copy made here.
        /// </summary>
        internal unsafe void InternalOnTriggeredChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, bool triggered, OcaPropertyChangeType changeType)
        {
            // All arguments, including the change type, are passed through in their original
            // order.
            OnTriggeredChanged(sessionID, context, emitterONo, triggered, changeType);
        }

        internal unsafe void InternalOnDynamicGainChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float dynamicGain, OcaPropertyChangeType changeType)
        {
            OnDynamicGainChanged(sessionID, context, emitterONo, dynamicGain, changeType);
        }

        internal unsafe void InternalOnFunctionChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaDynamicsFunction function, OcaPropertyChangeType changeType)
        {
            OnFunctionChanged(sessionID, context, emitterONo, function, changeType);
        }

        internal unsafe void InternalOnRatioChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float ratio, OcaPropertyChangeType changeType)
        {
            OnRatioChanged(sessionID, context, emitterONo, ratio, changeType);
        }

        /// <summary>
        /// Threshold arrives as a pointer rather than by value, unlike the float properties. The
        /// callee reads the same native memory the caller supplied.
        /// </summary>
        internal unsafe void InternalOnThresholdChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaDBr* threshold, OcaPropertyChangeType changeType)
        {
            // The pointer is forwarded untouched, so it must stay valid for as long as the callee
            // uses it.
            OnThresholdChanged(sessionID, context, emitterONo, threshold, changeType);
        }

        internal unsafe void InternalOnThresholdPresentationUnitsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaPresentationUnit thresholdPresentationUnits, OcaPropertyChangeType changeType)
        {
            OnThresholdPresentationUnitsChanged(sessionID, context, emitterONo, thresholdPresentationUnits, changeType);
        }

        internal unsafe void InternalOnDetectorLawChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaLevelDetectionLaw detectorLaw, OcaPropertyChangeType changeType)
        {
            OnDetectorLawChanged(sessionID, context, emitterONo, detectorLaw, changeType);
        }

        internal unsafe void InternalOnAttackTimeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float attackTime, OcaPropertyChangeType changeType)
        {
            OnAttackTimeChanged(sessionID, context, emitterONo, attackTime, changeType);
        }

        internal unsafe void InternalOnReleaseTimeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float releaseTime, OcaPropertyChangeType changeType)
        {
            OnReleaseTimeChanged(sessionID, context, emitterONo, releaseTime, changeType);
        }

        internal unsafe void InternalOnHoldTimeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float holdTime, OcaPropertyChangeType changeType)
        {
            OnHoldTimeChanged(sessionID, context, emitterONo, holdTime, changeType);
        }

        internal unsafe void InternalOnDynamicGainCeilingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float gainCeiling, OcaPropertyChangeType changeType)
        {
            OnDynamicGainCeilingChanged(sessionID, context, emitterONo, gainCeiling, changeType);
        }

        internal unsafe void InternalOnDynamicGainFloorChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float gainFloor, OcaPropertyChangeType changeType)
        {
            OnDynamicGainFloorChanged(sessionID, context, emitterONo, gainFloor, changeType);
        }

        internal unsafe void InternalOnKneeParameterChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float kneeParameter, OcaPropertyChangeType changeType)
        {
            OnKneeParameterChanged(sessionID, context, emitterONo, kneeParameter, changeType);
        }

        internal unsafe void InternalOnSlopeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float slope, OcaPropertyChangeType changeType)
        {
            OnSlopeChanged(sessionID, context, emitterONo, slope, changeType);
        }
    }
}

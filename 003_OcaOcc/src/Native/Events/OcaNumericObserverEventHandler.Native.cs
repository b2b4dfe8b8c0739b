/*
 * Relays native callbacks of a numeric observer to OcaEventRaise.Raise, each under its own event
 * name. Most callbacks report a changed setting and carry session ID, context, emitter, new value
 * and change type. The observed property arrives as a pointer and is forwarded as an IntPtr; the
 * other settings are forwarded as values. OnObservation differs by carrying a single reading and
 * no change type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Agent = Oca.Occ.DataTypes.Agent;
    using Framework = Oca.Occ.DataTypes.Framework;
    using Worker = Oca.Occ.DataTypes.Worker;
    using EventSubscription = Oca.Occ.DataTypes.EventSubscription;
    partial class OcaNumericObserverEventHandler
    {
        /// <summary>
        /// Passes every argument unchanged to the base constructor.
        /// </summary>
        public OcaNumericObserverEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// state is an enum value and is passed without a cast.
        /// </summary>
        internal unsafe void OnStateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaObserverState state, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StateChanged", sessionID, (global::System.IntPtr)context, emitterONo, state, changeType);

        /// <summary>
        /// The property pointer becomes an IntPtr address; the property itself is not read here.
        /// </summary>
        internal unsafe void OnObservedPropertyChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaProperty* observedProperty, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ObservedPropertyChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)observedProperty, changeType);

        /// <summary>
        /// threshold is a double passed by value.
        /// </summary>
        internal unsafe void OnThresholdChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, double threshold, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ThresholdChanged", sessionID, (global::System.IntPtr)context, emitterONo, threshold, changeType);

        /// <summary>
        /// The parameter is named oper and is passed by value after the emitter number.
        /// </summary>
        internal unsafe void OnOperatorChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaRelationalOperator oper, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "OperatorChanged", sessionID, (global::System.IntPtr)context, emitterONo, oper, changeType);

        /// <summary>
        /// twoWay is a bool passed unchanged.
        /// </summary>
        internal unsafe void OnTwoWayChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, bool twoWay, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "TwoWayChanged", sessionID, (global::System.IntPtr)context, emitterONo, twoWay, changeType);

        /// <summary>
        /// Has the same shape as OnThresholdChanged, with hysteresis in place of threshold.
        /// </summary>
        internal unsafe void OnHysteresisChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, double hysteresis, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "HysteresisChanged", sessionID, (global::System.IntPtr)context, emitterONo, hysteresis, changeType);

        /// <summary>
        /// period is a float, not a double like threshold and hysteresis.
        /// </summary>
        internal unsafe void OnPeriodChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float period, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "PeriodChanged", sessionID, (global::System.IntPtr)context, emitterONo, period, changeType);

        /// <summary>
        /// Carries no changeType, so Raise receives one value fewer than in the setting callbacks.
        /// </summary>
        internal unsafe void OnObservation(ushort sessionID, global::OcaBlob* context, uint emitterONo, double reading)
            => OcaEventRaise.Raise(this, "Observation", sessionID, (global::System.IntPtr)context, emitterONo, reading);
    }
}

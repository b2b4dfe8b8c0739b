/*
 * Relays the ramper's native notifications to OcaEventRaise.Raise, one method per changed property
 * plus RampEnd. Each call passes the event name, session ID, context as an IntPtr, emitter object
 * number, the new value and the change type, in that order; the ramped property arrives as a
 * pointer and is likewise passed as an address.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes;
    partial class OcaRamperEventHandler
    {
        /// <summary>
        /// Forwards its arguments to the base constructor untouched.
        /// </summary>
        public OcaRamperEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        internal unsafe void OnStateChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, OcaRamperState state, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StateChanged", sessionID, (global::System.IntPtr)context, emitterONo, state, changeType);

        /// <summary>
        /// The ramped property is a native struct pointer; only its address goes to Raise, so the
        /// struct is not copied here.
        /// </summary>
        internal unsafe void OnRampedPropertyChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaProperty* rampedProperty, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "RampedPropertyChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)rampedProperty, changeType);

        internal unsafe void OnTimeModeChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, OcaTimeMode timeMode, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "TimeModeChanged", sessionID, (global::System.IntPtr)context, emitterONo, timeMode, changeType);

        /// <summary>
        /// The start time is a 64-bit unsigned value and is passed as received, with no conversion
        /// to a date or time type.
        /// </summary>
        internal unsafe void OnStartTimeChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, UInt64 startTime, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StartTimeChanged", sessionID, (global::System.IntPtr)context, emitterONo, startTime, changeType);

        internal unsafe void OnDurationChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, Single duration, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "DurationChanged", sessionID, (global::System.IntPtr)context, emitterONo, duration, changeType);

        internal unsafe void OnInterpolationLawChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, OcaRamperInterpolationLaw interpolationLaw, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "InterpolationLawChanged", sessionID, (global::System.IntPtr)context, emitterONo, interpolationLaw, changeType);

        /// <summary>
        /// The goal is a double while duration is a float; each is relayed at its own width, so a
        /// goal of 0.1 keeps double precision.
        /// </summary>
        internal unsafe void OnGoalChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, Double goal, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "GoalChanged", sessionID, (global::System.IntPtr)context, emitterONo, goal, changeType);

        /// <summary>
        /// Unlike the other methods, no change type follows, so Raise receives five arguments after
        /// the handler: name, session, context, emitter and complete.
        /// </summary>
        internal unsafe void OnRampEnd(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, bool complete)
            => OcaEventRaise.Raise(this, "RampEnd", sessionID, (global::System.IntPtr)context, emitterONo, complete);
    }
}

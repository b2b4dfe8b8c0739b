/*
 * Exposes a ramper's property-change notifications (state, ramped property, time mode, start time,
 * duration, interpolation law, goal) and its ramp-end notification as .NET events. Native code
 * enters through the InternalOn* methods, each of which forwards its raw arguments unchanged to
 * the matching On* method of this partial class. Each raise_* method invokes its event's
 * subscribers with the sender and event arguments it is given.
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
    public partial class OcaRamperEventHandler : OcaAgentEventHandler
    {
        /// <summary>
        /// Lets derived classes construct the handler without going through the public
        /// constructor's host interface and director arguments.
        /// </summary>
        protected OcaRamperEventHandler()
        {
        }
        
        /// <summary>
        /// Forwards to the overload that takes a host interface and director, reading both from the
        /// process-wide OcfHostInterface.Instance and DirectorInstance.Director, so those must be
        /// set up before this constructor is called.
        /// </summary>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaRamperEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role):this(HostInterface.Interfaces.OcfHostInterface.Instance, Ocf.Interfaces.DirectorInstance.Director,
              objectNumber,
              lockable,
              role)
        {
        }

        public event EventHandler<OcaRamperStateChangedEventArgs> StateChanged;
        protected void raise_StateChanged(Object param0, OcaRamperStateChangedEventArgs param1)
        {
            // Copying the event into a local before the null check means a subscriber removed on
            // another thread between the check and the call cannot leave a null delegate to
            // invoke; with no subscribers, nothing happens.
            EventHandler<OcaRamperStateChangedEventArgs> handler = StateChanged;
            if (handler != null)
            {
                handler(param0, param1);
            }
        }
        public event EventHandler<OcaRamperRampedPropertyChangedEventArgs> RampedPropertyChanged;
        protected void raise_RampedPropertyChanged(Object param0, OcaRamperRampedPropertyChangedEventArgs param1)
        {
            // Same local-copy pattern as raise_StateChanged; the same applies to every raise_*
            // method below.
            EventHandler<OcaRamperRampedPropertyChangedEventArgs> handler = RampedPropertyChanged;
            if (handler != null)
            {
                handler(param0, param1);
            }
        }
        public event EventHandler<OcaRamperTimeModeChangedEventArgs> TimeModeChanged;
        protected void raise_TimeModeChanged(Object param0, OcaRamperTimeModeChangedEventArgs param1)
        {
            EventHandler<OcaRamperTimeModeChangedEventArgs> handler = TimeModeChanged;
            if (handler != null)
            {
                handler(param0, param1);
            }
        }
        public event EventHandler<OcaRamperStartTimeChangedEventArgs> StartTimeChanged;
        protected void raise_StartTimeChanged(Object param0, OcaRamperStartTimeChangedEventArgs param1)
        {
            EventHandler<OcaRamperStartTimeChangedEventArgs> handler = StartTimeChanged;
            if (handler != null)
            {
                handler(param0, param1);
            }
        }
        public event EventHandler<OcaRamperDurationChangedEventArgs> DurationChanged;
        protected void raise_DurationChanged(Object param0, OcaRamperDurationChangedEventArgs param1)
        {
            EventHandler<OcaRamperDurationChangedEventArgs> handler = DurationChanged;
            if (handler != null)
            {
                handler(param0, param1);
            }
        }
        public event EventHandler<OcaRamperInterpolationLawChangedEventArgs> InterpolationLawChanged;
        protected void raise_InterpolationLawChanged(Object param0, OcaRamperInterpolationLawChangedEventArgs param1)
        {
            EventHandler<OcaRamperInterpolationLawChangedEventArgs> handler = InterpolationLawChanged;
            if (handler != null)
            {
                handler(param0, param1);
            }
        }
        public event EventHandler<OcaRamperGoalChangedEventArgs> GoalChanged;
        protected void raise_GoalChanged(Object param0, OcaRamperGoalChangedEventArgs param1)
        {
            EventHandler<OcaRamperGoalChangedEventArgs> handler = GoalChanged;
            if (handler != null)
            {
                handler(param0, param1);
            }
        }
        /// <summary>
        /// Unlike the other events here, the ramp-end callback carries no property change type,
        /// only whether the ramp completed.
        /// </summary>
        public event EventHandler<OcaRamperRampEndEventArgs> RampEnd;
        protected void raise_RampEnd(Object param0, OcaRamperRampEndEventArgs param1)
        {
            EventHandler<OcaRamperRampEndEventArgs> handler = RampEnd;
            if (handler != null)
            {
                handler(param0, param1);
            }
        }

        /// <summary>
        /// The InternalOn* methods receive raw native values: a 16-bit session ID, a 32-bit emitter
        /// object number and a native blob pointer for context, passed on without conversion.
        /// </summary>
        internal unsafe void InternalOnStateChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, OcaRamperState state, OcaPropertyChangeType changeType)
        {
            this.OnStateChanged(sessionID, context, emitterONo, state, changeType);
        }

        /// <summary>
        /// The ramped property arrives as a native pointer and is forwarded without being read
        /// here.
        /// </summary>
        internal unsafe void InternalOnRampedPropertyChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaProperty* rampedProperty, OcaPropertyChangeType changeType)
        {
            this.OnRampedPropertyChanged(sessionID, context, emitterONo, rampedProperty, changeType);
        }

        internal unsafe void InternalOnTimeModeChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, OcaTimeMode timeMode, OcaPropertyChangeType changeType)
        {
            this.OnTimeModeChanged(sessionID, context, emitterONo, timeMode, changeType);
        }

        /// <summary>
        /// The start time arrives as a UInt64, the same width OcaRamperProxy.SetStartTime uses when
        /// it casts an OcaTimeNTP for the native call.
        /// </summary>
        internal unsafe void InternalOnStartTimeChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, UInt64 startTime, OcaPropertyChangeType changeType)
        {
            this.OnStartTimeChanged(sessionID, context, emitterONo, startTime, changeType);
        }

        /// <summary>
        /// The duration arrives as a Single, matching the cast of OcaTimeInterval to Single in
        /// OcaRamperProxy.SetDuration.
        /// </summary>
        internal unsafe void InternalOnDurationChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, Single duration, OcaPropertyChangeType changeType)
        {
            this.OnDurationChanged(sessionID, context, emitterONo, duration, changeType);
        }

        internal unsafe void InternalOnInterpolationLawChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, OcaRamperInterpolationLaw interpolationLaw, OcaPropertyChangeType changeType)
        {
            this.OnInterpolationLawChanged(sessionID, context, emitterONo, interpolationLaw, changeType);
        }

        /// <summary>
        /// The goal arrives as a Double, matching the cast of OcaFloat64 to Double in
        /// OcaRamperProxy.SetGoal.
        /// </summary>
        internal unsafe void InternalOnGoalChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, Double goal, OcaPropertyChangeType changeType)
        {
            this.OnGoalChanged(sessionID, context, emitterONo, goal, changeType);
        }

        /// <summary>
        /// MarshalAs U1 makes the interop layer treat complete as a one-byte boolean instead of the
        /// default four-byte Win32 BOOL.
        /// </summary>
        internal unsafe void InternalOnRampEnd(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, [MarshalAs(UnmanagedType.U1)] bool complete)
        {
            this.OnRampEnd(sessionID, context, emitterONo, complete);
        }
    }
}

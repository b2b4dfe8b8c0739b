/*
 * Defines read-only argument objects for the numeric observer's notifications and a handler class
 * that publishes them as events. Seven argument types carry one new property value plus the change
 * type through the shared PropertyChangedEventArgs base, while the Observation type carries a
 * single reading over the plain OcaEventArgs base. Each event keeps its subscribers in a private
 * multicast delegate field. Its add and remove accessors change that field under the instance
 * lock, and its protected raise_ method reads it without the lock. The internal InternalOn...
 * methods take unmanaged values such as ushort session IDs, uint object numbers and native
 * pointers, and pass them unchanged to the On... method of the same name.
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

    /// <summary>
    /// Represents a OcaNumericObserverStateChangedEventArgs event.
    /// </summary>
    public sealed class OcaNumericObserverStateChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Assigned once in the constructor and never changed afterwards, so State reports the
        /// value the notification was created with.
        /// </summary>
        private Agent.OcaObserverState m_state;

        /// <summary>
        /// Gets the value of the OcaNumericObserver.State property.
        /// </summary>
        public Agent.OcaObserverState State
        {
            get { return m_state; }
        }

        /// <summary>
        /// Internal, so instances are built only inside this assembly. Session, context, emitter
        /// and change type go to the shared base, and only the new State value is kept here.
        /// </summary>
        internal OcaNumericObserverStateChangedEventArgs(OcaSessionID sessionID,
                                             OcaBlob context,
                                             OcaONo emitterONo,
                                             Agent.OcaObserverState state,
                                             EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_state = state;
        }
    }

    /// <summary>
    /// Represents a OcaNumericObserverObservedPropertyChangedEventArgs event.
    /// </summary>
    public sealed class OcaNumericObserverObservedPropertyChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the reference handed to the constructor, which does not check it for null, so
        /// ObservedProperty returns null if null was passed in.
        /// </summary>
        private Framework.OcaProperty m_observedProperty;

        /// <summary>
        /// Gets the value of the OcaNumericObserver.ObservedProperty property.
        /// </summary>
        public Framework.OcaProperty ObservedProperty
        {
            get { return m_observedProperty; }
        }

        /// <summary>
        /// Uses the same argument order as the other property-change constructors: the new value
        /// sits between the emitter object number and the change type.
        /// </summary>
        internal OcaNumericObserverObservedPropertyChangedEventArgs(OcaSessionID sessionID,
                                             OcaBlob context,
                                             OcaONo emitterONo,
                                             Framework.OcaProperty observedProperty,
                                             EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_observedProperty = observedProperty;
        }
    }

    /// <summary>
    /// Represents a OcaNumericObserverThresholdChangedEventArgs event.
    /// </summary>
    public sealed class OcaNumericObserverThresholdChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// New threshold value reported by the notification; like the other fields here it is
        /// written only by the constructor.
        /// </summary>
        private OcaFloat64 m_threshold;

        /// <summary>
        /// Gets the value of the OcaNumericObserver.Threshold property.
        /// </summary>
        public OcaFloat64 Threshold
        {
            get { return m_threshold; }
        }

        /// <summary>
        /// Receives a threshold already wrapped as OcaFloat64 and stores it as given, with no range
        /// check.
        /// </summary>
        internal OcaNumericObserverThresholdChangedEventArgs(OcaSessionID sessionID,
                                             OcaBlob context,
                                             OcaONo emitterONo,
                                             OcaFloat64 threshold,
                                             EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_threshold = threshold;
        }
    }

    /// <summary>
    /// Represents a OcaNumericObserverOperatorChangedEventArgs event.
    /// </summary>
    public sealed class OcaNumericObserverOperatorChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Named m_oper, with the public property Oper, while the event and the raise method use
        /// the word Operator; all three refer to the same relational operator value.
        /// </summary>
        private Agent.OcaRelationalOperator m_oper;

        /// <summary>
        /// Gets the value of the OcaNumericObserver.Oper property.
        /// </summary>
        public Agent.OcaRelationalOperator Oper
        {
            get { return m_oper; }
        }

        internal OcaNumericObserverOperatorChangedEventArgs(OcaSessionID sessionID,
                                             OcaBlob context,
                                             OcaONo emitterONo,
                                             Agent.OcaRelationalOperator oper,
                                             EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_oper = oper;
        }
    }

    /// <summary>
    /// Represents a OcaNumericObserverTwoWayChangedEventArgs event.
    /// </summary>
    public sealed class OcaNumericObserverTwoWayChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// OcaBoolean wrapper for the two-way flag; the matching native notifier below receives it
        /// as a one-byte bool.
        /// </summary>
        private OcaBoolean m_twoWay;

        /// <summary>
        /// Gets the value of the OcaNumericObserver.TwoWay property.
        /// </summary>
        public OcaBoolean TwoWay
        {
            get { return m_twoWay; }
        }

        internal OcaNumericObserverTwoWayChangedEventArgs(OcaSessionID sessionID,
                                             OcaBlob context,
                                             OcaONo emitterONo,
                                             OcaBoolean twoWay,
                                             EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_twoWay = twoWay;
        }
    }

    /// <summary>
    /// Represents a OcaNumericObserverHysteresisChangedEventArgs event.
    /// </summary>
    public sealed class OcaNumericObserverHysteresisChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// New hysteresis value. Each property-change event carries only its own property, so a
        /// subscriber that needs both threshold and hysteresis has to remember the last value from
        /// each event.
        /// </summary>
        private OcaFloat64 m_hysteresis;

        /// <summary>
        /// Gets the value of the OcaNumericObserver.Hysteresis property.
        /// </summary>
        public OcaFloat64 Hysteresis
        {
            get { return m_hysteresis; }
        }

        internal OcaNumericObserverHysteresisChangedEventArgs(OcaSessionID sessionID,
                                             OcaBlob context,
                                             OcaONo emitterONo,
                                             OcaFloat64 hysteresis,
                                             EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_hysteresis = hysteresis;
        }
    }

    /// <summary>
    /// Represents a OcaNumericObserverPeriodChangedEventArgs event.
    /// </summary>
    public sealed class OcaNumericObserverPeriodChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Period arrives from the native notifier as a float, not a double like the other numeric
        /// values, and is held here as the OcaTimeInterval wrapper.
        /// </summary>
        private Worker.OcaTimeInterval m_period;

        /// <summary>
        /// Gets the value of the OcaNumericObserver.Period property.
        /// </summary>
        public Worker.OcaTimeInterval Period
        {
            get { return m_period; }
        }

        internal OcaNumericObserverPeriodChangedEventArgs(OcaSessionID sessionID,
                                             OcaBlob context,
                                             OcaONo emitterONo,
                                             Worker.OcaTimeInterval period,
                                             EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_period = period;
        }
    }

    /// <summary>
    /// Represents a OcaNumericObserverObservationEventArgs event.
    /// </summary>
    public sealed class OcaNumericObserverObservationEventArgs : Oca.Occ.Proxies.Events.OcaEventArgs
    {
        /// <summary>
        /// The value carried by one Observation notification, fixed at construction.
        /// </summary>
        private OcaFloat64 m_reading;

        /// <summary>
        /// Gets the parameters of the OcaNumericObserver.Observation event.
        /// </summary>
        public OcaFloat64 Reading
        {
            get { return m_reading; }
        }

        /// <summary>
        /// Unlike the classes above, this one derives from OcaEventArgs and its constructor passes
        /// no change type, because an observation reports a reading rather than a property change.
        /// </summary>
        internal OcaNumericObserverObservationEventArgs(OcaSessionID sessionID,
                                             OcaBlob context,
                                             OcaONo emitterONo,
                                             OcaFloat64 reading)
            : base(sessionID, context, emitterONo)
        {
            m_reading = reading;
        }
    }

    /// <summary>
    /// Represents a local implementation of an event handler for instances of the Oca.Occ.Agents.OcaNumericObserver class.
    /// </summary>
    public partial class OcaNumericObserverEventHandler : OcaAgentEventHandler
    {
        /// <summary>
        /// Constructs an OcaNumericObserverEventHandler object.
        /// </summary>
        protected OcaNumericObserverEventHandler()
            : base()
        {
        }

        /// <summary>
        /// Constructs an OcaNumericObserverEventHandler object.
        /// </summary>
        /// <param name="objectNumber">Object number to assign to the event handler.</param>
        /// <param name="lockable">True if access to this object should use a read/write lock; otherwise false. </param>
        /// <param name="role">Role to assign to the event handler.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaNumericObserverEventHandler(OcaONo objectNumber,
                                      OcaBoolean lockable,
                                      OcaString role)
            : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        {
        }

        #region OcaNumericObserver event accessors / mutators

        /// <summary>
        /// Backing multicast delegate for StateChanged; it is null while nobody is subscribed,
        /// which the raise method checks for.
        /// </summary>
        private EventHandler<OcaNumericObserverStateChangedEventArgs> m_OcaNumericObserverStateChanged;

        /// <summary>
        /// Event occurring when the State property is changed.
        /// </summary>
        public event EventHandler<OcaNumericObserverStateChangedEventArgs> StateChanged
        {
            // Synchronized takes the lock on this instance for the whole accessor, so concurrent
            // adds and removes cannot read the same old delegate list and drop one of the updates.
            [MethodImpl( MethodImplOptions.Synchronized )]
            add
            {
                // Delegate.Combine returns value itself when the field is null and appends it
                // otherwise. Subscribing the same handler twice puts it in the list twice, so it
                // runs twice per raise.
                m_OcaNumericObserverStateChanged = (EventHandler<OcaNumericObserverStateChangedEventArgs>) System.Delegate.Combine( m_OcaNumericObserverStateChanged, value );
                // Keeps this instance reachable until after the field has been written.
                GC.KeepAlive(this);
            }

            [MethodImpl( MethodImplOptions.Synchronized )]
            remove
            {
                // Delegate.Remove drops the last matching entry and leaves the list unchanged if
                // value is absent. For example, list A, B, A minus A gives A, B, and removing the
                // only handler sets the field back to null.
                m_OcaNumericObserverStateChanged = (EventHandler<OcaNumericObserverStateChangedEventArgs>) System.Delegate.Remove( m_OcaNumericObserverStateChanged, value );
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Event handler method for the StateChanged event.
        /// </summary>
        /// <param name="sender">Object originating the event.</param>
        /// <param name="e">Event args for the StateChanged event.</param>
        [SpecialName]
        protected void raise_StateChanged(object sender, OcaNumericObserverStateChangedEventArgs e)
        {
            // Reads the field once into a local without taking the lock. A remove on another
            // thread between the null check and the call cannot turn it into null, and a handler
            // removed after this read still gets this notification.
            EventHandler<OcaNumericObserverStateChangedEventArgs> eventToCall = m_OcaNumericObserverStateChanged;

            // With no subscribers the event is dropped silently and e is not used.
            if (null != eventToCall)
            {
                // Handlers run synchronously on the calling thread in subscription order. If one
                // throws, the rest are skipped and the exception reaches the caller of
                // raise_StateChanged.
                eventToCall(sender, e);
            }
        }

        /// <summary>
        /// Backing list for ObservedPropertyChanged, kept apart from the other events' fields so
        /// each event has its own subscribers.
        /// </summary>
        private EventHandler<OcaNumericObserverObservedPropertyChangedEventArgs> m_OcaNumericObserverObservedPropertyChanged;

        /// <summary>
        /// Event occurring when the ObservedProperty property is changed.
        /// </summary>
        public event EventHandler<OcaNumericObserverObservedPropertyChangedEventArgs> ObservedPropertyChanged
        {
            // The lock is the handler instance itself, shared with every other event accessor
            // here, so this add waits while, for example, a StateChanged remove is in progress.
            [MethodImpl( MethodImplOptions.Synchronized )]
            add
            {
                // The new combined delegate replaces the field in one assignment while the lock is
                // held.
                m_OcaNumericObserverObservedPropertyChanged = (EventHandler<OcaNumericObserverObservedPropertyChangedEventArgs>) System.Delegate.Combine( m_OcaNumericObserverObservedPropertyChanged, value );
                GC.KeepAlive(this);
            }

            [MethodImpl( MethodImplOptions.Synchronized )]
            remove
            {
                // Removing a handler while a raise is running does not affect that raise, which
                // works on its own copy.
                m_OcaNumericObserverObservedPropertyChanged = (EventHandler<OcaNumericObserverObservedPropertyChangedEventArgs>) System.Delegate.Remove( m_OcaNumericObserverObservedPropertyChanged, value );
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Event handler method for the ObservedPropertyChanged event.
        /// </summary>
        /// <param name="sender">Object originating the event.</param>
        /// <param name="e">Event args for the ObservedPropertyChanged event.</param>
        [SpecialName]
        protected void raise_ObservedPropertyChanged(object sender, OcaNumericObserverObservedPropertyChangedEventArgs e)
        {
            // Every subscriber receives the same args object that was passed in, so all of them
            // see one shared ObservedPropertyChangedEventArgs instance.
            EventHandler<OcaNumericObserverObservedPropertyChangedEventArgs> eventToCall = m_OcaNumericObserverObservedPropertyChanged;

            if (null != eventToCall)
            {
                eventToCall(sender, e);
            }
        }

        /// <summary>
        /// Backing list for ThresholdChanged; it is null until the first add and becomes null again
        /// after the last remove.
        /// </summary>
        private EventHandler<OcaNumericObserverThresholdChangedEventArgs> m_OcaNumericObserverThresholdChanged;

        /// <summary>
        /// Event occurring when the Threshold property is changed.
        /// </summary>
        public event EventHandler<OcaNumericObserverThresholdChangedEventArgs> ThresholdChanged
        {
            [MethodImpl( MethodImplOptions.Synchronized )]
            add
            {
                // Combine builds a new delegate instead of changing the old one, so a raise that
                // already copied the field keeps iterating the old list unaffected.
                m_OcaNumericObserverThresholdChanged = (EventHandler<OcaNumericObserverThresholdChangedEventArgs>) System.Delegate.Combine( m_OcaNumericObserverThresholdChanged, value );
                GC.KeepAlive(this);
            }

            [MethodImpl( MethodImplOptions.Synchronized )]
            remove
            {
                // Removing a handler that was never added is not an error; the field keeps its
                // current value.
                m_OcaNumericObserverThresholdChanged = (EventHandler<OcaNumericObserverThresholdChangedEventArgs>) System.Delegate.Remove( m_OcaNumericObserverThresholdChanged, value );
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Event handler method for the ThresholdChanged event.
        /// </summary>
        /// <param name="sender">Object originating the event.</param>
        /// <param name="e">Event args for the ThresholdChanged event.</param>
        [SpecialName]
        protected void raise_ThresholdChanged(object sender, OcaNumericObserverThresholdChangedEventArgs e)
        {
            // The local copy is the list used for this raise, whatever the accessors do meanwhile.
            EventHandler<OcaNumericObserverThresholdChangedEventArgs> eventToCall = m_OcaNumericObserverThresholdChanged;

            if (null != eventToCall)
            {
                eventToCall(sender, e);
            }
        }

        /// <summary>
        /// Backing list for OperatorChanged, the event that delivers
        /// OcaNumericObserverOperatorChangedEventArgs with its Oper value.
        /// </summary>
        private EventHandler<OcaNumericObserverOperatorChangedEventArgs> m_OcaNumericObserverOperatorChanged;

        /// <summary>
        /// Event occurring when the Operator property is changed.
        /// </summary>
        public event EventHandler<OcaNumericObserverOperatorChangedEventArgs> OperatorChanged
        {
            [MethodImpl( MethodImplOptions.Synchronized )]
            add
            {
                // The cast back to the specific EventHandler type holds because both arguments to
                // Combine have that type.
                m_OcaNumericObserverOperatorChanged = (EventHandler<OcaNumericObserverOperatorChangedEventArgs>) System.Delegate.Combine( m_OcaNumericObserverOperatorChanged, value );
                GC.KeepAlive(this);
            }

            [MethodImpl( MethodImplOptions.Synchronized )]
            remove
            {
                m_OcaNumericObserverOperatorChanged = (EventHandler<OcaNumericObserverOperatorChangedEventArgs>) System.Delegate.Remove( m_OcaNumericObserverOperatorChanged, value );
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Event handler method for the OperatorChanged event.
        /// </summary>
        /// <param name="sender">Object originating the event.</param>
        /// <param name="e">Event args for the OperatorChanged event.</param>
        [SpecialName]
        protected void raise_OperatorChanged(object sender, OcaNumericObserverOperatorChangedEventArgs e)
        {
            // Both sender and e are passed through unchanged to each handler; no null check is
            // made on e.
            EventHandler<OcaNumericObserverOperatorChangedEventArgs> eventToCall = m_OcaNumericObserverOperatorChanged;

            if (null != eventToCall)
            {
                eventToCall(sender, e);
            }
        }

        private EventHandler<OcaNumericObserverTwoWayChangedEventArgs> m_OcaNumericObserverTwoWayChanged;

        /// <summary>
        /// Event occurring when the TwoWay property is changed.
        /// </summary>
        public event EventHandler<OcaNumericObserverTwoWayChangedEventArgs> TwoWayChanged
        {
            [MethodImpl( MethodImplOptions.Synchronized )]
            add
            {
                // As with the other add accessors, a null value leaves the list unchanged, because
                // Combine with a null second argument returns the first.
                m_OcaNumericObserverTwoWayChanged = (EventHandler<OcaNumericObserverTwoWayChangedEventArgs>) System.Delegate.Combine( m_OcaNumericObserverTwoWayChanged, value );
                GC.KeepAlive(this);
            }

            [MethodImpl( MethodImplOptions.Synchronized )]
            remove
            {
                // Removing one of several subscribers leaves the others in place, in their
                // original order.
                m_OcaNumericObserverTwoWayChanged = (EventHandler<OcaNumericObserverTwoWayChangedEventArgs>) System.Delegate.Remove( m_OcaNumericObserverTwoWayChanged, value );
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Event handler method for the TwoWayChanged event.
        /// </summary>
        /// <param name="sender">Object originating the event.</param>
        /// <param name="e">Event args for the TwoWayChanged event.</param>
        [SpecialName]
        protected void raise_TwoWayChanged(object sender, OcaNumericObserverTwoWayChangedEventArgs e)
        {
            // Takes the snapshot of TwoWayChanged subscribers before the null check, as in the
            // other raise methods.
            EventHandler<OcaNumericObserverTwoWayChangedEventArgs> eventToCall = m_OcaNumericObserverTwoWayChanged;

            if (null != eventToCall)
            {
                eventToCall(sender, e);
            }
        }

        /// <summary>
        /// Backing list for HysteresisChanged, read by raise_HysteresisChanged and written by the
        /// synchronized accessors below.
        /// </summary>
        private EventHandler<OcaNumericObserverHysteresisChangedEventArgs> m_OcaNumericObserverHysteresisChanged;

        /// <summary>
        /// Event occurring when the Hysteresis property is changed.
        /// </summary>
        public event EventHandler<OcaNumericObserverHysteresisChangedEventArgs> HysteresisChanged
        {
            [MethodImpl( MethodImplOptions.Synchronized )]
            add
            {
                m_OcaNumericObserverHysteresisChanged = (EventHandler<OcaNumericObserverHysteresisChangedEventArgs>) System.Delegate.Combine( m_OcaNumericObserverHysteresisChanged, value );
                GC.KeepAlive(this);
            }

            [MethodImpl( MethodImplOptions.Synchronized )]
            remove
            {
                m_OcaNumericObserverHysteresisChanged = (EventHandler<OcaNumericObserverHysteresisChangedEventArgs>) System.Delegate.Remove( m_OcaNumericObserverHysteresisChanged, value );
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Event handler method for the HysteresisChanged event.
        /// </summary>
        /// <param name="sender">Object originating the event.</param>
        /// <param name="e">Event args for the HysteresisChanged event.</param>
        [SpecialName]
        protected void raise_HysteresisChanged(object sender, OcaNumericObserverHysteresisChangedEventArgs e)
        {
            // A handler that unsubscribes itself while running does not stop later handlers in
            // this raise, since the local copy still holds the full list.
            EventHandler<OcaNumericObserverHysteresisChangedEventArgs> eventToCall = m_OcaNumericObserverHysteresisChanged;

            if (null != eventToCall)
            {
                eventToCall(sender, e);
            }
        }

        /// <summary>
        /// Backing list for PeriodChanged, whose args hold the period as an OcaTimeInterval.
        /// </summary>
        private EventHandler<OcaNumericObserverPeriodChangedEventArgs> m_OcaNumericObserverPeriodChanged;

        /// <summary>
        /// Event occurring when the Period property is changed.
        /// </summary>
        public event EventHandler<OcaNumericObserverPeriodChangedEventArgs> PeriodChanged
        {
            [MethodImpl( MethodImplOptions.Synchronized )]
            add
            {
                m_OcaNumericObserverPeriodChanged = (EventHandler<OcaNumericObserverPeriodChangedEventArgs>) System.Delegate.Combine( m_OcaNumericObserverPeriodChanged, value );
                GC.KeepAlive(this);
            }

            [MethodImpl( MethodImplOptions.Synchronized )]
            remove
            {
                m_OcaNumericObserverPeriodChanged = (EventHandler<OcaNumericObserverPeriodChangedEventArgs>) System.Delegate.Remove( m_OcaNumericObserverPeriodChanged, value );
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Event handler method for the PeriodChanged event.
        /// </summary>
        /// <param name="sender">Object originating the event.</param>
        /// <param name="e">Event args for the PeriodChanged event.</param>
        [SpecialName]
        protected void raise_PeriodChanged(object sender, OcaNumericObserverPeriodChangedEventArgs e)
        {
            // A handler that subscribes during this raise is not called until the next one,
            // because the local copy predates its add.
            EventHandler<OcaNumericObserverPeriodChangedEventArgs> eventToCall = m_OcaNumericObserverPeriodChanged;

            if (null != eventToCall)
            {
                eventToCall(sender, e);
            }
        }

        /// <summary>
        /// Backing list for Observation, the only event here that reports a reading instead of a
        /// property change.
        /// </summary>
        private EventHandler<OcaNumericObserverObservationEventArgs> m_OcaNumericObserverObservation;

        /// <summary>
        /// Event occurring when an Observation event is received.
        /// </summary>
        public event EventHandler<OcaNumericObserverObservationEventArgs> Observation
        {
            [MethodImpl( MethodImplOptions.Synchronized )]
            add
            {
                // Observation subscribers are stored the same way as the property-change ones, so
                // adding here also waits for the instance lock.
                m_OcaNumericObserverObservation = (EventHandler<OcaNumericObserverObservationEventArgs>) System.Delegate.Combine( m_OcaNumericObserverObservation, value );
                GC.KeepAlive(this);
            }

            [MethodImpl( MethodImplOptions.Synchronized )]
            remove
            {
                // After the last Observation handler is removed, the field becomes null and later
                // readings are dropped by raise_Observation.
                m_OcaNumericObserverObservation = (EventHandler<OcaNumericObserverObservationEventArgs>) System.Delegate.Remove( m_OcaNumericObserverObservation, value );
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Event handler method for the Observation event.
        /// </summary>
        /// <param name="sender">Object originating the event.</param>
        /// <param name="e">Event args for the Observation event.</param>
        [SpecialName]
        protected void raise_Observation(object sender, OcaNumericObserverObservationEventArgs e)
        {
            // Each Observation reading goes to the subscribers present when this line runs.
            EventHandler<OcaNumericObserverObservationEventArgs> eventToCall = m_OcaNumericObserverObservation;

            if (null != eventToCall)
            {
                eventToCall(sender, e);
            }
        }

        #endregion // OcaNumericObserver event accessors / mutators

        #region OcaNumericObserver event notifiers


        /// <summary>
        /// Receives the state change as native types (ushort session ID, OcaBlob pointer, uint
        /// object number, native enums) and forwards all five values unchanged, in the same order,
        /// to OnStateChanged.
        /// </summary>
        internal unsafe void InternalOnStateChanged(
            ushort sessionID,
            global::OcaBlob* context, // OcaBlob
            uint emitterONo, // OcaONo
            global::OcaObserverState state, // OcaObserverState
            global::OcaPropertyChangeType changeType) // OcaPropertyChangeType
        {
            OnStateChanged(sessionID, context, emitterONo, state, changeType);
        }


        /// <summary>
        /// Both context and observedProperty arrive as native pointers and are handed on as
        /// pointers; nothing here dereferences or checks them.
        /// </summary>
        internal unsafe void InternalOnObservedPropertyChanged(
            ushort sessionID,
            global::OcaBlob* context, // OcaBlob
            uint emitterONo, // OcaONo
            global::OcaProperty* observedProperty, // OcaProperty
            global::OcaPropertyChangeType changeType) // OcaPropertyChangeType
        {
            OnObservedPropertyChanged(sessionID, context, emitterONo, observedProperty, changeType);
        }


        /// <summary>
        /// The threshold comes in as a plain double and is forwarded as is to OnThresholdChanged.
        /// </summary>
        internal unsafe void InternalOnThresholdChanged(
            ushort sessionID,
            global::OcaBlob* context, // OcaBlob
            uint emitterONo, // OcaONo
            double threshold, // OcaFloat64
            global::OcaPropertyChangeType changeType) // OcaPropertyChangeType
        {
            OnThresholdChanged(sessionID, context, emitterONo, threshold, changeType);
        }


        /// <summary>
        /// Takes the native OcaRelationalOperator enum and forwards it to OnOperatorChanged.
        /// </summary>
        internal unsafe void InternalOnOperatorChanged(
            ushort sessionID,
            global::OcaBlob* context, // OcaBlob
            uint emitterONo, // OcaONo
            global::OcaRelationalOperator oper, // OcaRelationalOperator
            global::OcaPropertyChangeType changeType) // OcaPropertyChangeType
        {
            OnOperatorChanged(sessionID, context, emitterONo, oper, changeType);
        }


        /// <summary>
        /// The MarshalAs U1 attribute marks twoWay as a one-byte value when marshalled, rather than
        /// the four-byte default for bool.
        /// </summary>
        internal unsafe void InternalOnTwoWayChanged(
            ushort sessionID,
            global::OcaBlob* context, // OcaBlob
            uint emitterONo, // OcaONo
            [MarshalAs( UnmanagedType.U1 ) ]
            bool twoWay, // OcaBoolean
            global::OcaPropertyChangeType changeType) // OcaPropertyChangeType
        {
            OnTwoWayChanged(sessionID, context, emitterONo, twoWay, changeType);
        }


        /// <summary>
        /// Hysteresis arrives as a double and is forwarded unchanged to OnHysteresisChanged.
        /// </summary>
        internal unsafe void InternalOnHysteresisChanged(
            ushort sessionID,
            global::OcaBlob* context, // OcaBlob
            uint emitterONo, // OcaONo
            double hysteresis, // OcaFloat64
            global::OcaPropertyChangeType changeType) // OcaPropertyChangeType
        {
            OnHysteresisChanged(sessionID, context, emitterONo, hysteresis, changeType);
        }


        /// <summary>
        /// The period is a single-precision float here, unlike the double threshold, hysteresis and
        /// reading; it is passed to OnPeriodChanged as is.
        /// </summary>
        internal unsafe void InternalOnPeriodChanged(
            ushort sessionID,
            global::OcaBlob* context, // OcaBlob
            uint emitterONo, // OcaONo
            float period, // OcaTimeInterval
            global::OcaPropertyChangeType changeType) // OcaPropertyChangeType
        {
            OnPeriodChanged(sessionID, context, emitterONo, period, changeType);
        }


        /// <summary>
        /// Takes four arguments and no change type, and forwards the reading to OnObservation
        /// together with session, context and emitter.
        /// </summary>
        internal unsafe void InternalOnObservation(
            ushort sessionID,
            global::OcaBlob* context, // OcaBlob
            uint emitterONo, // OcaONo
            double reading) // OcaFloat64
        {
            OnObservation(sessionID, context, emitterONo, reading);
        }

        #endregion // OcaNumericObserver event notifiers

    } // class OcaNumericObserverEventHandler


} // namespace Oca.Occ.Proxies.Agents.Events

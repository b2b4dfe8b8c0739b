
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Agent;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    ///    ClassGroup OcaRamperStateChangedEventArgs contains event arguments for the OCA class OcaRamperEventHandler
    /// </summary>
	public sealed class OcaRamperStateChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Value of the argument State
        /// </summary>
		private OcaRamperState m_state;

        #region Public Properties
        
        /// <summary>
        /// Gets the value of the argument State
        /// </summary>
        public OcaRamperState State
        {
            get
            {
                return m_state;
            }
        }
        #endregion
        /// <summary>
        /// Instantiates a new object OcaRamperStateChangedEventArgs.
        /// </summary>
        internal OcaRamperStateChangedEventArgs(
                OcaSessionID sessionID,
                Oca.Occ.DataTypes.OcaBlob context,
                OcaONo emitterONo,
                OcaRamperState state,
                Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // Fixed at construction; the class has no setter.
            m_state = state;
        }
    }
    /// <summary>
    ///    ClassGroup OcaRamperRampedPropertyChangedEventArgs contains event arguments for the OCA class OcaRamperEventHandler
    /// </summary>
	public sealed class OcaRamperRampedPropertyChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Value of the argument RampedProperty
        /// </summary>
		private Oca.Occ.DataTypes.Framework.OcaProperty m_rampedProperty;

        #region Public Properties
        
        /// <summary>
        /// Gets the value of the argument RampedProperty
        /// </summary>
        public Oca.Occ.DataTypes.Framework.OcaProperty RampedProperty
        {
            get
            {
                return m_rampedProperty;
            }
        }
        #endregion
        /// <summary>
        /// Instantiates a new object OcaRamperRampedPropertyChangedEventArgs.
        /// </summary>
        internal OcaRamperRampedPropertyChangedEventArgs(
                OcaSessionID sessionID,
                Oca.Occ.DataTypes.OcaBlob context,
                OcaONo emitterONo,
                Oca.Occ.DataTypes.Framework.OcaProperty rampedProperty,
                Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // Keeps a reference to the property object passed in rather than a copy made here, so
            // a later change to that object would show through this event.
            m_rampedProperty = rampedProperty;
        }
    }
    /// <summary>
    ///    ClassGroup OcaRamperTimeModeChangedEventArgs contains event arguments for the OCA class OcaRamperEventHandler
    /// </summary>
	public sealed class OcaRamperTimeModeChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Value of the argument TimeMode
        /// </summary>
		private OcaTimeMode m_timeMode;

        #region Public Properties
        
        /// <summary>
        /// Gets the value of the argument TimeMode
        /// </summary>
        public OcaTimeMode TimeMode
        {
            get
            {
                return m_timeMode;
            }
        }
        #endregion
        /// <summary>
        /// Instantiates a new object OcaRamperTimeModeChangedEventArgs.
        /// </summary>
        internal OcaRamperTimeModeChangedEventArgs(
                OcaSessionID sessionID,
                Oca.Occ.DataTypes.OcaBlob context,
                OcaONo emitterONo,
                OcaTimeMode timeMode,
                Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // Holds the time mode the emitter reported.
            m_timeMode = timeMode;
        }
    }
    /// <summary>
    ///    ClassGroup OcaRamperStartTimeChangedEventArgs contains event arguments for the OCA class OcaRamperEventHandler
    /// </summary>
	public sealed class OcaRamperStartTimeChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Value of the argument StartTime
        /// </summary>
		private OcaTimeNTP m_startTime;

        #region Public Properties
        
        /// <summary>
        /// Gets the value of the argument StartTime
        /// </summary>
        public OcaTimeNTP StartTime
        {
            get
            {
                return m_startTime;
            }
        }
        #endregion
        /// <summary>
        /// Instantiates a new object OcaRamperStartTimeChangedEventArgs.
        /// </summary>
        internal OcaRamperStartTimeChangedEventArgs(
                OcaSessionID sessionID,
                Oca.Occ.DataTypes.OcaBlob context,
                OcaONo emitterONo,
                OcaTimeNTP startTime,
                Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // Holds the start time in the emitter's NTP format, unconverted.
            m_startTime = startTime;
        }
    }
    /// <summary>
    ///    ClassGroup OcaRamperDurationChangedEventArgs contains event arguments for the OCA class OcaRamperEventHandler
    /// </summary>
	public sealed class OcaRamperDurationChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Value of the argument Duration
        /// </summary>
		private OcaTimeInterval m_duration;

        #region Public Properties
        
        /// <summary>
        /// Gets the value of the argument Duration
        /// </summary>
        public OcaTimeInterval Duration
        {
            get
            {
                return m_duration;
            }
        }
        #endregion
        /// <summary>
        /// Instantiates a new object OcaRamperDurationChangedEventArgs.
        /// </summary>
        internal OcaRamperDurationChangedEventArgs(
                OcaSessionID sessionID,
                Oca.Occ.DataTypes.OcaBlob context,
                OcaONo emitterONo,
                OcaTimeInterval duration,
                Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // Holds the duration interval as reported.
            m_duration = duration;
        }
    }
    /// <summary>
    ///    ClassGroup OcaRamperInterpolationLawChangedEventArgs contains event arguments for the OCA class OcaRamperEventHandler
    /// </summary>
	public sealed class OcaRamperInterpolationLawChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Value of the argument InterpolationLaw
        /// </summary>
		private OcaRamperInterpolationLaw m_interpolationLaw;

        #region Public Properties
        
        /// <summary>
        /// Gets the value of the argument InterpolationLaw
        /// </summary>
        public OcaRamperInterpolationLaw InterpolationLaw
        {
            get
            {
                return m_interpolationLaw;
            }
        }
        #endregion
        /// <summary>
        /// Instantiates a new object OcaRamperInterpolationLawChangedEventArgs.
        /// </summary>
        internal OcaRamperInterpolationLawChangedEventArgs(
                OcaSessionID sessionID,
                Oca.Occ.DataTypes.OcaBlob context,
                OcaONo emitterONo,
                OcaRamperInterpolationLaw interpolationLaw,
                Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // Holds the interpolation law as reported.
            m_interpolationLaw = interpolationLaw;
        }
    }
    /// <summary>
    ///    ClassGroup OcaRamperGoalChangedEventArgs contains event arguments for the OCA class OcaRamperEventHandler
    /// </summary>
	public sealed class OcaRamperGoalChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Value of the argument Goal
        /// </summary>
		private OcaFloat64 m_goal;

        #region Public Properties
        
        /// <summary>
        /// Gets the value of the argument Goal
        /// </summary>
        public OcaFloat64 Goal
        {
            get
            {
                return m_goal;
            }
        }
        #endregion
        /// <summary>
        /// Instantiates a new object OcaRamperGoalChangedEventArgs.
        /// </summary>
        internal OcaRamperGoalChangedEventArgs(
                OcaSessionID sessionID,
                Oca.Occ.DataTypes.OcaBlob context,
                OcaONo emitterONo,
                OcaFloat64 goal,
                Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // Holds the goal as a 64-bit value, matching SetGoal.
            m_goal = goal;
        }
    }
    /// <summary>
    ///    ClassGroup OcaRamperRampEndEventArgs contains event arguments for the OCA class OcaRamperEventHandler
    /// </summary>
	public sealed class OcaRamperRampEndEventArgs : Oca.Occ.Proxies.Events.OcaEventArgs
    {
        /// <summary>
        /// Value of the argument Complete
        /// </summary>
		private OcaBoolean m_complete;

        #region Public Properties
        
        /// <summary>
        /// Gets the value of the argument Complete
        /// </summary>
        public OcaBoolean Complete
        {
            get
            {
                return m_complete;
            }
        }
        #endregion
        /// <summary>
        /// Instantiates a new object OcaRamperRampEndEventArgs.
        /// </summary>
        internal OcaRamperRampEndEventArgs(
                OcaSessionID sessionID,
                Oca.Occ.DataTypes.OcaBlob context,
                OcaONo emitterONo,
                OcaBoolean complete) :
            base(sessionID, context, emitterONo)
        {
            // This event derives from OcaEventArgs rather than PropertyChangedEventArgs, so it
            // carries no change type, only whether the ramp completed.
            m_complete = complete;
        }
    }
}

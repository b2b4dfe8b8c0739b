namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    #region using directives

    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    #endregion

    /// <summary>
    /// Event arguments for the TemperatureChanged event. This object
    /// is created by the OcaTemperatureActuatorEventHandler for
    /// OcaTemperatureActuator.TemperatureChanged.
    /// </summary>
    /// <threadsafety instance="false" static="false"/>
    public sealed class OcaTemperatureActuatorTemperatureChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Parameter Value
        /// </summary>
        private OcaTemperature m_temperature;

        /// <summary>
        /// Holds the temperature reported by the device; it is fixed when the object is built and
        /// never changes afterward.
        /// </summary>
        public OcaTemperature Temperature
        {
            get
            {
                return m_temperature;
            }
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="OcaTemperatureActuatorTemperatureChangedEventArgs"/> class.
        /// </summary>
        internal OcaTemperatureActuatorTemperatureChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaTemperature temperature, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // Only the temperature is stored here; session, context, emitter and change type are
            // stored by the base class.
            this.m_temperature = temperature;
        }
    }
}

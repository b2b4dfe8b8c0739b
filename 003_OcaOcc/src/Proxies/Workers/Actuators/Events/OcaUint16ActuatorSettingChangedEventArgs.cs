namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    #region using directives

    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    #endregion

    /// <summary>
    /// Event arguments for the SettingChanged event. This object
    /// is created by the OcaUint16ActuatorEventHandler for
    /// OcaUint16Actuator.SettingChanged.
    /// </summary>
    /// <threadsafety instance="false" static="false"/>
    public sealed class OcaUint16ActuatorSettingChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Parameter Value
        /// </summary>
        private OcaUint16 m_setting;

        /// <summary>
        /// Holds the 16-bit setting reported by the device; it is fixed when the object is built.
        /// </summary>
        public OcaUint16 Setting
        {
            get
            {
                return m_setting;
            }
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="OcaUint16ActuatorSettingChangedEventArgs"/> class.
        /// </summary>
        internal OcaUint16ActuatorSettingChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaUint16 setting, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // Only the setting is stored here; the other values are stored by the base class.
            this.m_setting = setting;
        }
    }
}

using System;


namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// An OCA event arguments instance representing a change to the Setting property to OcaFloat64ActuatorProxy object instances.
    /// </summary>
    public sealed class OcaFloat64ActuatorSettingChangedEventArgs : PropertyChangedEventArgs
    {
        // Properties
        /// <summary>
        /// The new Setting property value.
        /// </summary>
        private OcaFloat64 m_setting;
        /// <summary>
        /// Read-only, so all handlers see the same value.
        /// </summary>
        public OcaFloat64 Setting
        {
            get
            {
                return m_setting;
            }
        }

        /// <summary>
        /// Only this assembly creates these arguments; the shared event fields go to the base
        /// class.
        /// </summary>
        internal OcaFloat64ActuatorSettingChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaFloat64 setting, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
        {
            m_setting = setting;
        }
    }

    /// <summary>
    /// A class representing a typed OCA event handler for OcaFloat64ActuatorProxy object instances.
    /// </summary>
    public partial class OcaFloat64ActuatorEventHandler : OcaBasicActuatorEventHandler
    {
        /// <summary>
        /// OCA's low level implementation of event handler for OcaFloat64ActuatorProxy object instances.
        /// This constructor is protected because an OcaFloat64ActuatorEventHandler cannot be directly instantiated.
        /// </summary>
        protected OcaFloat64ActuatorEventHandler()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaFloat64ActuatorEventHandler"/> class.
        /// Do not use this API in new code as it will force you to use the deprecated Director singleton.
        /// Use the constructor version that accepts a reference to an IOcaDirector instance instead.
        /// </summary>
        /// <param name="objectNumber">The object number for the OcaFloat64ActuatorProxy object instance.</param>
        /// <param name="lockable">True if the OcaFloat64ActuatorProxy object instance is lockable; otherwise false.</param>
        /// <param name="role">The role of the OcaFloat64ActuatorProxy object instance within the object containment hierarchy of this device.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaFloat64ActuatorEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        {
        }

        // Property events
        /// <summary>
        /// An event that is raised whenever the Setting property changes to OcaFloat64ActuatorProxy object instances in the system.
        /// </summary>
        public event EventHandler<OcaFloat64ActuatorSettingChangedEventArgs> SettingChanged;

        protected void raise_SettingChanged(Object value0, OcaFloat64ActuatorSettingChangedEventArgs value1)
        {
            // A local copy of the delegate guards against subscribers leaving between the check
            // and the call.
            EventHandler<OcaFloat64ActuatorSettingChangedEventArgs> handler = SettingChanged;
            if (null != handler)
            {
                // An exception thrown by one handler stops the handlers after it from running.
                handler(value0, value1);
            }
        }

        // Native event interface
        /// <summary>
        /// Called by OCF when the Setting property changes to OcaFloat64ActuatorProxy object instances in the system.
        /// </summary>
        /// <param name="sessionID">The OCA session ID.</param>
        /// <param name="context">The context structure of the change event.</param>
        /// <param name="emitterONo">The object number of the object that raised this change event.</param>
        /// <param name="setting">The new Setting property value.</param>
        /// <param name="changeType">The change event type.</param>
        internal unsafe void InternalOnSettingChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, double setting, OcaPropertyChangeType changeType)
        {
            // The double is passed on as it came from the native event; the conversion to
            // OcaFloat64 happens further along.
            OnSettingChanged(sessionID, context, emitterONo, setting, changeType);
        }
    }
}

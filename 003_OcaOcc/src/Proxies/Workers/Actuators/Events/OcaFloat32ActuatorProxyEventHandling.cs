using System;


namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// An OCA event arguments instance representing a change to the Setting property to OcaFloat32ActuatorProxy object instances.
    /// </summary>
    public sealed class OcaFloat32ActuatorSettingChangedEventArgs : PropertyChangedEventArgs
    {
        // Properties
        /// <summary>
        /// The new Setting property value.
        /// </summary>
        private OcaFloat32 m_setting;
        /// <summary>
        /// Setting has only a getter, so every handler of the event sees the same value.
        /// </summary>
        public OcaFloat32 Setting
        {
            get
            {
                return m_setting;
            }
        }

        /// <summary>
        /// Only this assembly creates these arguments; everything apart from the setting goes to
        /// the PropertyChangedEventArgs base.
        /// </summary>
        internal OcaFloat32ActuatorSettingChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaFloat32 setting, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
        {
            m_setting = setting;
        }
    }

    /// <summary>
    /// A class representing a typed OCA event handler for OcaFloat32ActuatorProxy object instances.
    /// </summary>
    public partial class OcaFloat32ActuatorEventHandler : OcaBasicActuatorEventHandler
    {
        /// <summary>
        /// OCA's low level implementation of event handler for OcaFloat32ActuatorProxy object instances.
        /// This constructor is protected because an OcaFloat32ActuatorEventHandler cannot be directly instantiated.
        /// </summary>
        protected OcaFloat32ActuatorEventHandler()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaFloat32ActuatorEventHandler"/> class.
        /// Do not use this API in new code as it will force you to use the deprecated Director singleton.
        /// Use the constructor version that accepts a reference to an IOcaDirector instance instead.
        /// </summary>
        /// <param name="objectNumber">The object number for the OcaFloat32ActuatorProxy object instance.</param>
        /// <param name="lockable">True if the OcaFloat32ActuatorProxy object instance is lockable; otherwise false.</param>
        /// <param name="role">The role of the OcaFloat32ActuatorProxy object instance within the object containment hierarchy of this device.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaFloat32ActuatorEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        {
        }

        // Property events
        /// <summary>
        /// An event that is raised whenever the Setting property changes to OcaFloat32ActuatorProxy object instances in the system.
        /// </summary>
        public event EventHandler<OcaFloat32ActuatorSettingChangedEventArgs> SettingChanged;

        protected void raise_SettingChanged(Object value0, OcaFloat32ActuatorSettingChangedEventArgs value1)
        {
            // The delegate is copied to a local so that the null check and the call use the same
            // delegate.
            EventHandler<OcaFloat32ActuatorSettingChangedEventArgs> handler = SettingChanged;
            if (null != handler)
            {
                // Handlers run in order on the thread that delivers the event; an exception stops
                // the rest and goes back to the caller.
                handler(value0, value1);
            }
        }

        // Native event interface
        /// <summary>
        /// Called by OCF when the Setting property changes to OcaFloat32ActuatorProxy object instances in the system.
        /// </summary>
        /// <param name="sessionID">The OCA session ID.</param>
        /// <param name="context">The context structure of the change event.</param>
        /// <param name="emitterONo">The object number of the object that raised this change event.</param>
        /// <param name="setting">The new Setting property value.</param>
        /// <param name="changeType">The change event type.</param>
        internal unsafe void InternalOnSettingChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, float setting, OcaPropertyChangeType changeType)
        {
            // The raw float is passed on unchanged; the conversion to OcaFloat32 happens further
            // along.
            OnSettingChanged(sessionID, context, emitterONo, setting, changeType);
        }
    }
}

/*
 * Defines one sealed argument class for each property-change event of the device manager proxy.
 * Each class adds a single read-only value on top of PropertyChangedEventArgs, which takes the
 * session ID, context blob, emitter object number and change type through its constructor. The
 * constructors are internal, so only code inside this assembly builds these objects. Handlers read
 * the new value through a getter. Each constructor stores the value it is given without checking
 * it, so a null reference reaches the getter unchanged.
 */
namespace Oca.Occ.Proxies.Managers.Events
{
    using System.Collections.ObjectModel;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Management;
    using Oca.Occ.Proxies.Events;

    /// <summary>
    /// Provides the properties of the <see cref="OcaDeviceManagerProxy.ModelDescriptionChanged">OcaDeviceManagerProxy.ModelDescriptionChanged</see> event.
    /// </summary>
    public sealed class OcaDeviceManagerModelDescriptionChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the model description that came with the event. It is assigned only in the
        /// constructor and is private in a sealed class, so after construction it cannot change.
        /// </summary>
        private OcaModelDescription m_modelDescription;

        /// <summary>
        /// Returns the stored description as it was handed to the constructor, including null.
        /// </summary>
        public OcaModelDescription ModelDescription => m_modelDescription;

        /// <exclude />
        internal OcaDeviceManagerModelDescriptionChangedEventArgs(global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, global::Oca.Occ.DataTypes.OcaBlob context, global::Oca.Occ.DataTypes.Framework.OcaONo emitterONo, global::Oca.Occ.DataTypes.Management.OcaModelDescription modelDescription, global::Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // The base constructor runs first, so the shared event fields are already set when the
            // value is stored.
            m_modelDescription = modelDescription;
        }
    }

    /// <summary>
    /// Provides the properties of the <see cref="OcaDeviceManagerProxy.DeviceNameChanged">OcaDeviceManagerProxy.DeviceNameChanged</see> event.
    /// </summary>
    public sealed class OcaDeviceManagerDeviceNameChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the new device name as the OcaString reference passed in, and nothing else writes
        /// to it.
        /// </summary>
        private OcaString m_deviceName;

        public OcaString DeviceName => m_deviceName;

        /// <exclude />
        internal OcaDeviceManagerDeviceNameChangedEventArgs(global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, global::Oca.Occ.DataTypes.OcaBlob context, global::Oca.Occ.DataTypes.Framework.OcaONo emitterONo, global::Oca.Occ.DataTypes.OcaString deviceName, global::Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // No null check is made, unlike SetDeviceName in the proxy, which rejects a null name
            // before sending it.
            m_deviceName = deviceName;
        }
    }

    /// <summary>
    /// Provides the properties of the <see cref="OcaDeviceManagerProxy.DeviceRoleChanged">OcaDeviceManagerProxy.DeviceRoleChanged</see> event.
    /// </summary>
    public sealed class OcaDeviceManagerDeviceRoleChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the new role string. It has the same layout as the device name field; only the
        /// event it belongs to differs.
        /// </summary>
        private OcaString m_deviceRole;

        public OcaString DeviceRole => m_deviceRole;

        /// <exclude />
        internal OcaDeviceManagerDeviceRoleChangedEventArgs(global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, global::Oca.Occ.DataTypes.OcaBlob context, global::Oca.Occ.DataTypes.Framework.OcaONo emitterONo, global::Oca.Occ.DataTypes.OcaString deviceRole, global::Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // Stores the role as given; the base keeps the change type that says what kind of
            // change happened.
            m_deviceRole = deviceRole;
        }
    }

    /// <summary>
    /// Provides the properties of the <see cref="OcaDeviceManagerProxy.UserInventoryCodeChanged">OcaDeviceManagerProxy.UserInventoryCodeChanged</see> event.
    /// </summary>
    public sealed class OcaDeviceManagerUserInventoryCodeChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the user inventory code carried by the event.
        /// </summary>
        private OcaString m_userInventoryCode;

        public OcaString UserInventoryCode => m_userInventoryCode;

        /// <exclude />
        internal OcaDeviceManagerUserInventoryCodeChangedEventArgs(global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, global::Oca.Occ.DataTypes.OcaBlob context, global::Oca.Occ.DataTypes.Framework.OcaONo emitterONo, global::Oca.Occ.DataTypes.OcaString userInventoryCode, global::Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // Assigned once here, and never reassigned inside the class.
            m_userInventoryCode = userInventoryCode;
        }
    }

    /// <summary>
    /// Provides the properties of the <see cref="OcaDeviceManagerProxy.EnabledChanged">OcaDeviceManagerProxy.EnabledChanged</see> event.
    /// </summary>
    public sealed class OcaDeviceManagerEnabledChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the enabled flag as OcaBoolean. The proxy's SetEnabled converts the same type to a
        /// plain bool before passing it to native code.
        /// </summary>
        private OcaBoolean m_enabled;

        public OcaBoolean Enabled => m_enabled;

        /// <exclude />
        internal OcaDeviceManagerEnabledChangedEventArgs(global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, global::Oca.Occ.DataTypes.OcaBlob context, global::Oca.Occ.DataTypes.Framework.OcaONo emitterONo, global::Oca.Occ.DataTypes.OcaBoolean enabled, global::Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // Stores the flag passed by the creator of the event.
            m_enabled = enabled;
        }
    }

    /// <summary>
    /// Provides the properties of the <see cref="OcaDeviceManagerProxy.StateChanged">OcaDeviceManagerProxy.StateChanged</see> event.
    /// </summary>
    public sealed class OcaDeviceManagerStateChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the device state. The proxy's GetState decodes the same type from a 16-bit
        /// unsigned value, so both paths read the same kind of value.
        /// </summary>
        private OcaDeviceState m_deviceState;

        public OcaDeviceState DeviceState => m_deviceState;

        /// <exclude />
        internal OcaDeviceManagerStateChangedEventArgs(global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, global::Oca.Occ.DataTypes.OcaBlob context, global::Oca.Occ.DataTypes.Framework.OcaONo emitterONo, global::Oca.Occ.DataTypes.Management.OcaDeviceState deviceState, global::Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // Stores the state as given, with no range check on the value.
            m_deviceState = deviceState;
        }
    }

    /// <summary>
    /// Provides the properties of the <see cref="OcaDeviceManagerProxy.ResetCauseChanged">OcaDeviceManagerProxy.ResetCauseChanged</see> event.
    /// </summary>
    public sealed class OcaDeviceManagerResetCauseChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the reset cause reported with the event. In the proxy, ClearResetCause is the
        /// request that acts on this property.
        /// </summary>
        private OcaResetCause m_resetCause;

        public OcaResetCause ResetCause => m_resetCause;

        /// <exclude />
        internal OcaDeviceManagerResetCauseChangedEventArgs(global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, global::Oca.Occ.DataTypes.OcaBlob context, global::Oca.Occ.DataTypes.Framework.OcaONo emitterONo, global::Oca.Occ.DataTypes.Management.OcaResetCause resetCause, global::Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // Stores the cause passed by the creator of the event.
            m_resetCause = resetCause;
        }
    }

    /// <summary>
    /// Provides the properties of the <see cref="OcaDeviceManagerProxy.MessageChanged">OcaDeviceManagerProxy.MessageChanged</see> event.
    /// </summary>
    public sealed class OcaDeviceManagerMessageChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the new message string.
        /// </summary>
        private OcaString m_message;

        public OcaString Message => m_message;

        /// <exclude />
        internal OcaDeviceManagerMessageChangedEventArgs(global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, global::Oca.Occ.DataTypes.OcaBlob context, global::Oca.Occ.DataTypes.Framework.OcaONo emitterONo, global::Oca.Occ.DataTypes.OcaString message, global::Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // Stores the reference as given; this class makes no copy.
            m_message = message;
        }
    }

    /// <summary>
    /// Provides the properties of the <see cref="OcaDeviceManagerProxy.ManagersChanged">OcaDeviceManagerProxy.ManagersChanged</see> event.
    /// </summary>
    public sealed class OcaDeviceManagerManagersChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the manager list as a ReadOnlyCollection, so handlers cannot add or remove entries
        /// through it. Any change to the list it wraps would still show through.
        /// </summary>
        private ReadOnlyCollection<OcaManagerDescriptor> m_managers;

        /// <summary>
        /// Returns the same collection instance on every read.
        /// </summary>
        public ReadOnlyCollection<OcaManagerDescriptor> Managers => m_managers;

        /// <exclude />
        internal OcaDeviceManagerManagersChangedEventArgs(global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, global::Oca.Occ.DataTypes.OcaBlob context, global::Oca.Occ.DataTypes.Framework.OcaONo emitterONo, ReadOnlyCollection<global::Oca.Occ.DataTypes.Management.OcaManagerDescriptor> managers, global::Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // Keeps the collection reference passed in. An empty collection is stored like any
            // other value.
            m_managers = managers;
        }
    }

    /// <summary>
    /// Provides the properties of the <see cref="OcaDeviceManagerProxy.DeviceRevisionIDChanged">OcaDeviceManagerProxy.DeviceRevisionIDChanged</see> event.
    /// </summary>
    public sealed class OcaDeviceManagerDeviceRevisionIDChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the revision ID. The property is named RevisionID even though the event is named
        /// DeviceRevisionIDChanged.
        /// </summary>
        private OcaString m_revisionID;

        public OcaString RevisionID => m_revisionID;

        /// <exclude />
        internal OcaDeviceManagerDeviceRevisionIDChangedEventArgs(global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, global::Oca.Occ.DataTypes.OcaBlob context, global::Oca.Occ.DataTypes.Framework.OcaONo emitterONo, global::Oca.Occ.DataTypes.OcaString revisionID, global::Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            // Stores the revision string as given.
            m_revisionID = revisionID;
        }
    }
}

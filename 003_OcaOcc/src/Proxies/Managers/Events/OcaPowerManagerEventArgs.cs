using System.Collections.ObjectModel;
namespace Oca.Occ.Proxies.Managers.Events
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes;
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.DataTypes.Management;
    /// <summary>
    /// Provides data for the OcaPowerManagerStateChanged event.
    /// </summary>
    public sealed class OcaPowerManagerStateChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// The power state reported by the change event, stored as received.
        /// </summary>
        private Oca.Occ.DataTypes.Management.OcaPowerState m_state;
        /// <summary>
        /// Gets the updated value of the event related property or method value.
        /// </summary>
        public Oca.Occ.DataTypes.Management.OcaPowerState State { get { return m_state; } }
        internal OcaPowerManagerStateChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, Oca.Occ.DataTypes.Management.OcaPowerState state, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType):base(sessionID, context, emitterONo, changeType)
        {
            m_state = state;
        }
    }
    /// <summary>
    /// Provides data for the OcaPowerManagerPowerSuppliesChanged event.
    /// </summary>
    public sealed class OcaPowerManagerPowerSuppliesChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// The full list of power supply object numbers, held by reference and possibly null.
        /// </summary>
        private ReadOnlyCollection<OcaONo> m_psuList;
        /// <summary>
        /// Gets the updated value of the event related property or method value.
        /// </summary>
        public ReadOnlyCollection<OcaONo> PsuList { get { return m_psuList; } }
        internal OcaPowerManagerPowerSuppliesChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaONo> psuList, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType):base(sessionID, context, emitterONo, changeType)
        {
            m_psuList = psuList;
        }
    }
    /// <summary>
    /// Provides data for the OcaPowerManagerActivePowerSuppliesChanged event.
    /// </summary>
    public sealed class OcaPowerManagerActivePowerSuppliesChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Only the supplies that are active; stored the same way as the full list.
        /// </summary>
        private ReadOnlyCollection<OcaONo> m_psuList;
        /// <summary>
        /// Gets the updated value of the event related property or method value.
        /// </summary>
        public ReadOnlyCollection<OcaONo> PsuList { get { return m_psuList; } }
        internal OcaPowerManagerActivePowerSuppliesChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaONo> psuList, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType):base(sessionID, context, emitterONo, changeType)
        {
            m_psuList = psuList;
        }
    }
    /// <summary>
    /// Provides data for the OcaPowerManagerAutoStateChanged event.
    /// </summary>
    public sealed class OcaPowerManagerAutoStateChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the OcaBoolean auto state exactly as the event carried it.
        /// </summary>
        private OcaBoolean m_autoState;
        /// <summary>
        /// Gets the updated value of the event related property or method value.
        /// </summary>
        public OcaBoolean AutoState { get { return m_autoState; } }
        internal OcaPowerManagerAutoStateChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaBoolean autoState, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType):base(sessionID, context, emitterONo, changeType)
        {
            m_autoState = autoState;
        }
    }
    /// <summary>
    /// Provides data for the OcaPowerManagerTargetStateChanged event.
    /// </summary>
    public sealed class OcaPowerManagerTargetStateChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// The state the device is moving toward, which can differ from the current State.
        /// </summary>
        private Oca.Occ.DataTypes.Management.OcaPowerState m_targetState;
        /// <summary>
        /// Gets the updated value of the event related property or method value.
        /// </summary>
        public Oca.Occ.DataTypes.Management.OcaPowerState TargetState { get { return m_targetState; } }
        /// <summary>
        /// Built inside this assembly when a target state change is reported.
        /// </summary>
        internal OcaPowerManagerTargetStateChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, Oca.Occ.DataTypes.Management.OcaPowerState targetState, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType):base(sessionID, context, emitterONo, changeType)
        {
            m_targetState = targetState;
        }
    }
}

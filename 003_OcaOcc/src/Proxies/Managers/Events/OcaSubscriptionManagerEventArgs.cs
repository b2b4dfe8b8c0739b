namespace Oca.Occ.Proxies.Managers.Events {
    using System.Collections.ObjectModel;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;
    
    
    /// <summary>
    /// Definition of the OcaSubscriptionManagerStateChangedEventArgs class.
    /// 
    /// OcaSubscriptionManagerStateChangedEventArgs provides the event parameters for event StateChanged
    /// </summary>
    public sealed class OcaSubscriptionManagerStateChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs {
        
        /// <summary>
        /// Field storing the value of property State.
        /// </summary>
        private Oca.Occ.DataTypes.EventSubscription.OcaSubscriptionManagerState m_state;
        /// <summary>
        /// Gets the 'State' property value of the OcaSubscriptionManagerStateChangedEventArgs class, which is a value which indicates the state of the device regarding event subscription. 
        /// </summary>
        public Oca.Occ.DataTypes.EventSubscription.OcaSubscriptionManagerState State {
            get {
                return m_state;
            }
        }
        
        /// <summary>
        /// Created only in this assembly; the state value is stored once and is read-only
        /// afterwards.
        /// </summary>
        internal OcaSubscriptionManagerStateChangedEventArgs(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, Oca.Occ.DataTypes.Framework.OcaONo emitterONo, Oca.Occ.DataTypes.EventSubscription.OcaSubscriptionManagerState state, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : 
                base(sessionID, context, emitterONo, changeType) {
            this.m_state = state;
        }
    }
}

namespace Oca.Occ.Proxies.Managers.Events {
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    
    
    /// <summary>
    /// Definition of the OcaSubscriptionManagerNotificationsDisabledEventArgs class.
    /// 
    /// OcaSubscriptionManagerNotificationsDisabledEventArgs provides the event parameters for event NotificationsDisabled
    /// </summary>
    public sealed class OcaSubscriptionManagerNotificationsDisabledEventArgs : Oca.Occ.Proxies.Events.OcaEventArgs {
        
        /// <summary>
        /// Carries only session, context and emitter; the event has no payload of its own.
        /// </summary>
        internal OcaSubscriptionManagerNotificationsDisabledEventArgs(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, Oca.Occ.DataTypes.Framework.OcaONo emitterONo) : 
                base(sessionID, context, emitterONo) {
        }
    }
}

namespace Oca.Occ.Proxies.Managers.Events {
    using System.Collections.ObjectModel;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    
    
    /// <summary>
    /// Definition of the OcaSubscriptionManagerSynchronizeStateEventArgs class.
    /// 
    /// OcaSubscriptionManagerSynchronizeStateEventArgs provides the event parameters for event SynchronizeState
    /// </summary>
    public sealed class OcaSubscriptionManagerSynchronizeStateEventArgs : Oca.Occ.Proxies.Events.OcaEventArgs {
        
        /// <summary>
        /// Field storing the value of property ObjectsWithUpdatedState.
        /// </summary>
        private System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.Framework.OcaONo> m_objectsWithUpdatedState;
        /// <summary>
        /// Gets the 'ObjectsWithUpdatedState' property value of the OcaSubscriptionManagerSynchronizeStateEventArgs class, which is a sequence of oNos of all OCA objects whose state has been updated. 
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.Framework.OcaONo> ObjectsWithUpdatedState {
            get {
                return m_objectsWithUpdatedState;
            }
        }
        
        /// <summary>
        /// The collection is stored as it is, without a copy, and it is not checked for null.
        /// </summary>
        internal OcaSubscriptionManagerSynchronizeStateEventArgs(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, Oca.Occ.DataTypes.Framework.OcaONo emitterONo, System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.Framework.OcaONo> objectsWithUpdatedState) : 
                base(sessionID, context, emitterONo) {
            this.m_objectsWithUpdatedState = objectsWithUpdatedState;
        }
    }
}

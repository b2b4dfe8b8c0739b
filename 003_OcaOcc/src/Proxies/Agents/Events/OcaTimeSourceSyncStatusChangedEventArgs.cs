// OcaTimeSourceSyncStatusChangedEventArgs.cs

namespace Oca.Occ.Proxies.Agents.Events
{
    #region Namespace Dependencies

    using OcaBlob=Oca.Occ.DataTypes.OcaBlob;
    using OcaBoolean=Oca.Occ.DataTypes.OcaBoolean;
    using OcaONo=Oca.Occ.DataTypes.Framework.OcaONo;
    using OcaString=Oca.Occ.DataTypes.OcaString;
    using OcaSessionID=Oca.Occ.DataTypes.Framework.OcaSessionID;
    using OcaTimeSourceSyncStatus=Oca.Occ.DataTypes.Clocking.OcaTimeSourceSyncStatus;
    using OcaPropertyChangeType=Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType;
    using Oca.Occ.DataTypes.Framework;

    #endregion
    
    /// <summary>
    /// Event args for Oca.Occ.Proxies.Agents.Events.OcaTimeSourceEventHandler.SyncStatusChanged event.
    /// </summary>
    public sealed class OcaTimeSourceSyncStatusChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs {
        
        #region variables
        /// <summary>
        /// This field is set only in the internal constructor and never reassigned, so a
        /// SyncStatusChanged args object reports one fixed status for its lifetime.
        /// </summary>
        private Oca.Occ.DataTypes.Clocking.OcaTimeSourceSyncStatus m_syncStatus;
        #endregion
        
        /// <summary><p>Property: <see cref="Oca.Occ.Proxies.Agents.Events.OcaTimeSourceSyncStatusChangedEventArgs.SyncStatus"/></p><p>Corresponds to the OCA property: <b>SyncStatus</b></p></summary>
        public Oca.Occ.DataTypes.Clocking.OcaTimeSourceSyncStatus SyncStatus {
            get {
                // Returns the stored value; there is no setter, so handlers can read the status
                // but not replace it.
                return this.m_syncStatus;
            }
        }
        
        #region Internal Constructors
        /// <summary>
        /// The constructor is internal, so only this assembly builds these args. Session ID,
        /// context, emitter object number and change type go to the PropertyChangedEventArgs base,
        /// and only the new sync status is kept here.
        /// </summary>
        internal OcaTimeSourceSyncStatusChangedEventArgs(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, Oca.Occ.DataTypes.Framework.OcaONo emitterONo, Oca.Occ.DataTypes.Clocking.OcaTimeSourceSyncStatus syncStatus, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : 
                base(sessionID, context, emitterONo, changeType) {
            // The status is stored as given, without validation.
            this.m_syncStatus = syncStatus;
        }
        #endregion
    }
}

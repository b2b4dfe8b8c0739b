
/*
 * Carries the new syncInterval value of a PTP time source along with the session, context, emitter
 * and change type kept by PropertyChangedEventArgs.
 */
namespace Ixdalin.Omneo.Events
{
	using Ixdalin.Omneo.DataTypes;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.EventSubscription;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.Proxies.Events;

    /// <summary>
    /// Declares a property syncInterval ChangedEvent for an Int8 property.
    /// </summary>
    public sealed class OmneoPtpV2TimeSourceSyncIntervalChangedEventArgs: PropertyChangedEventArgs
    {
        public OcaInt8 SyncInterval { get { return m_syncInterval; } }

        #region Constructors to construct PropertyChangedEventArgs
	    /// <summary>
	    /// Internal, so only this assembly creates it; the signed value keeps its sign and is not
	    /// changed after construction.
	    /// </summary>
	    internal OmneoPtpV2TimeSourceSyncIntervalChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaInt8 syncInterval, OcaPropertyChangeType changeType)
		    : base(sessionID, context, emitterONo, changeType)
	    {
		    m_syncInterval = syncInterval;
	    }
    	
	    #endregion	

	    #region Private Members
        private OcaInt8 m_syncInterval;
	    #endregion
    }
}

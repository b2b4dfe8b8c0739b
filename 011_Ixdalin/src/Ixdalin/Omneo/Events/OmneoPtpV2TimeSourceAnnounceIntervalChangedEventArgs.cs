
/*
 * Carries the new announceInterval value of a PTP time source along with the session, context,
 * emitter and change type kept by PropertyChangedEventArgs.
 */
namespace Ixdalin.Omneo.Events
{
	using Ixdalin.Omneo.DataTypes;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.EventSubscription;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.Proxies.Events;

    /// <summary>
    /// Declares a property announceInterval ChangedEvent for an Int8 property.
    /// </summary>
    public sealed class OmneoPtpV2TimeSourceAnnounceIntervalChangedEventArgs: PropertyChangedEventArgs
    {
        public OcaInt8 AnnounceInterval { get { return m_announceInterval; } }

        #region Constructors to construct PropertyChangedEventArgs
	    /// <summary>
	    /// Only code in the same assembly can build these arguments; the value is fixed once the
	    /// object is constructed.
	    /// </summary>
	    internal OmneoPtpV2TimeSourceAnnounceIntervalChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaInt8 announceInterval, OcaPropertyChangeType changeType)
		    : base(sessionID, context, emitterONo, changeType)
	    {
		    m_announceInterval = announceInterval;
	    }
    	
	    #endregion	

	    #region Private Members
        private OcaInt8 m_announceInterval;
	    #endregion
    }
}


/*
 * Carries the new OmneoPtpv2Mode value of a PTP time source along with the session, context,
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
    /// Declares a property mode ChangedEvent for an OmneoPtpv2Mode property.
    /// </summary>
    public sealed class OmneoPtpV2TimeSourceModeChangedEventArgs: PropertyChangedEventArgs
    {
        public OmneoPtpv2Mode Mode { get { return m_mode; } }

        #region Constructors to construct PropertyChangedEventArgs
	    /// <summary>
	    /// Internal, so only this assembly creates it; Mode returns the value exactly as it was
	    /// passed in.
	    /// </summary>
	    internal OmneoPtpV2TimeSourceModeChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OmneoPtpv2Mode mode, OcaPropertyChangeType changeType)
		    : base(sessionID, context, emitterONo, changeType)
	    {
		    m_mode = mode;
	    }
    	
	    #endregion	

	    #region Private Members
        private OmneoPtpv2Mode m_mode;
	    #endregion
    }
}

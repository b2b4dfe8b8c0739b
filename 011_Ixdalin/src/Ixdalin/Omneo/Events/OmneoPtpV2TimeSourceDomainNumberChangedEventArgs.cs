
/*
 * Carries the new domainNumber value of a PTP time source along with the session, context, emitter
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
    /// Declares a property domainNumber ChangedEvent for an Uint8 property.
    /// </summary>
    public sealed class OmneoPtpV2TimeSourceDomainNumberChangedEventArgs: PropertyChangedEventArgs
    {
        public OcaUint8 DomainNumber { get { return m_domainNumber; } }

        #region Constructors to construct PropertyChangedEventArgs
	    /// <summary>
	    /// Internal, so only code in this assembly creates it; the value stays unchanged after
	    /// construction.
	    /// </summary>
	    internal OmneoPtpV2TimeSourceDomainNumberChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaUint8 domainNumber, OcaPropertyChangeType changeType)
		    : base(sessionID, context, emitterONo, changeType)
	    {
		    m_domainNumber = domainNumber;
	    }
    	
	    #endregion	

	    #region Private Members
        private OcaUint8 m_domainNumber;
	    #endregion
    }
}

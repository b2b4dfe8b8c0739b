
/*
 * Carries the new priority2 value of a PTP time source along with the session, context, emitter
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
    /// Declares a property priority2 ChangedEvent for an Uint8 property.
    /// </summary>
    public sealed class OmneoPtpV2TimeSourcePriority2ChangedEventArgs: PropertyChangedEventArgs
    {
        /// <summary>
        /// Named Priority, like the property on the priority1 arguments; the class type is what
        /// separates the two.
        /// </summary>
        public OcaUint8 Priority { get { return m_priority; } }

        #region Constructors to construct PropertyChangedEventArgs
	    internal OmneoPtpV2TimeSourcePriority2ChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaUint8 priority, OcaPropertyChangeType changeType)
		    : base(sessionID, context, emitterONo, changeType)
	    {
		    m_priority = priority;
	    }
    	
	    #endregion	

	    #region Private Members
        private OcaUint8 m_priority;
	    #endregion
    }
}

/*
 * Carries the new slaveOnly flag of a PTP time source along with the session, context, emitter and
 * change type kept by PropertyChangedEventArgs.
 */
using System;

namespace Ixdalin.Omneo.Events
{
	using Ixdalin.Omneo.DataTypes;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.EventSubscription;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.Proxies.Events;

    /// <summary>
    /// Declares a property slaveOnly ChangedEvent for an Boolean property.
    /// </summary>
    public sealed class OmneoPtpV2TimeSourceSlaveOnlyChangedEventArgs: PropertyChangedEventArgs
    {
        public OcaBoolean SlaveOnly { get { return m_slaveOnly; } }

        #region Constructors to construct PropertyChangedEventArgs
	    /// <summary>
	    /// Internal, so only this assembly creates it; SlaveOnly returns the flag exactly as it was
	    /// passed in.
	    /// </summary>
	    internal OmneoPtpV2TimeSourceSlaveOnlyChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaBoolean slaveOnly, OcaPropertyChangeType changeType)
		    : base(sessionID, context, emitterONo, changeType)
	    {
		    m_slaveOnly = slaveOnly;
	    }
    	
	    #endregion	

	    #region Private Members
        private OcaBoolean m_slaveOnly;
	    #endregion
    }
}

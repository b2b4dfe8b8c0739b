
/*
 * Delivers a new maximum string length to MaxLengthChanged subscribers as an OcaUint16, alongside
 * the session, context, emitter and change type kept by PropertyChangedEventArgs. The internal
 * constructor sets the value once, and after that it can only be read.
 */
namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
	public sealed class OcaStringSensorMaxLengthChangedEventArgs : PropertyChangedEventArgs
	{
		OcaUint16 m_maxLength;
		public OcaUint16 MaxLength { get { return m_maxLength; } }
		internal OcaStringSensorMaxLengthChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaUint16 maxLength, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
			: base(sessionID, context, emitterONo, changeType)
		{
			m_maxLength = maxLength;
		}
	}
}

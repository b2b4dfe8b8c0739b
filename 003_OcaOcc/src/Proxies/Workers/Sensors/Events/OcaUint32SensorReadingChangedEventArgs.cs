
/*
 * Carries a 32-bit unsigned sensor reading, plus the session, context, emitter object number and
 * change type that the PropertyChangedEventArgs base keeps; the reading is set only in the
 * internal constructor.
 */
namespace Oca.Occ.Proxies.Workers.Sensors.Events;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
public sealed class OcaUint32SensorReadingChangedEventArgs : PropertyChangedEventArgs
{
	private OcaUint32 m_reading;

	public OcaUint32 Reading => m_reading;

	internal OcaUint32SensorReadingChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaUint32 reading, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
		: base(sessionID, context, emitterONo, changeType)
	{
		m_reading = reading;
	}
}


/*
 * Holds a 64-bit unsigned sensor reading together with the base event data: session, context,
 * emitter object number and change type. The reading is fixed when the internal constructor runs.
 */
namespace Oca.Occ.Proxies.Workers.Sensors.Events;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
public sealed class OcaUint64SensorReadingChangedEventArgs : PropertyChangedEventArgs
{
	private OcaUint64 m_reading;

	public OcaUint64 Reading => m_reading;

	internal OcaUint64SensorReadingChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaUint64 reading, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
		: base(sessionID, context, emitterONo, changeType)
	{
		m_reading = reading;
	}
}

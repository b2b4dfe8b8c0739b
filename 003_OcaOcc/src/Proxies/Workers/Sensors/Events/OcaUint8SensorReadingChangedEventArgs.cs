
/*
 * Wraps an 8-bit unsigned sensor reading with the session, context, emitter object number and
 * change type stored by PropertyChangedEventArgs; the reading is assigned once by the internal
 * constructor.
 */
namespace Oca.Occ.Proxies.Workers.Sensors.Events;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
public sealed class OcaUint8SensorReadingChangedEventArgs : PropertyChangedEventArgs
{
	private OcaUint8 m_reading;

	public OcaUint8 Reading => m_reading;

	internal OcaUint8SensorReadingChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaUint8 reading, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
		: base(sessionID, context, emitterONo, changeType)
	{
		m_reading = reading;
	}
}

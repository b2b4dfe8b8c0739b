
/*
 * Carries an OcaVoltage reading next to the session, context, emitter object number and change
 * type that the PropertyChangedEventArgs base keeps; the reading is set only in the internal
 * constructor.
 */
namespace Oca.Occ.Proxies.Workers.Sensors.Events;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
public sealed class OcaVoltageSensorReadingChangedEventArgs : PropertyChangedEventArgs
{
	private OcaVoltage m_reading;

	public OcaVoltage Reading => m_reading;

	internal OcaVoltageSensorReadingChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaVoltage reading, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
		: base(sessionID, context, emitterONo, changeType)
	{
		m_reading = reading;
	}
}


/*
 * Wraps one temperature reading as OcaTemperature for subscribers of the temperature handler. The
 * session, context, emitter and change type go to the PropertyChangedEventArgs base; the reading
 * is stored once and has only a getter.
 */
namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
	public sealed class OcaTemperatureSensorReadingChangedEventArgs : PropertyChangedEventArgs
	{
		OcaTemperature m_reading;
		public OcaTemperature Reading { get { return m_reading; } }
		internal OcaTemperatureSensorReadingChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaTemperature reading, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
			: base(sessionID, context, emitterONo, changeType)
		{
			m_reading = reading;
		}
	}
}

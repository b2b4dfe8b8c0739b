
/*
 * Carries one Int8 sensor reading change to ReadingChanged subscribers. The base class keeps the
 * session, context, emitter and change type, and this class adds the reading, which is fixed at
 * construction because the property has no setter and the constructor is internal to the assembly.
 */
namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
	public sealed class OcaInt8SensorReadingChangedEventArgs : PropertyChangedEventArgs
	{
		OcaInt8 m_reading;
		public OcaInt8 Reading { get { return m_reading; } }
		internal OcaInt8SensorReadingChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaInt8 reading, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
			: base(sessionID, context, emitterONo, changeType)
		{
			m_reading = reading;
		}
	}
}


/*
 * Event data for an unsigned 16-bit sensor reading: the base constructor stores the common
 * session, context, emitter and change type, then the OcaUint16 reading is stored and exposed
 * through a getter only.
 */
namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
	public sealed class OcaUint16SensorReadingChangedEventArgs : PropertyChangedEventArgs
	{
		OcaUint16 m_reading;
		public OcaUint16 Reading { get { return m_reading; } }
		internal OcaUint16SensorReadingChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaUint16 reading, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
			: base(sessionID, context, emitterONo, changeType)
		{
			m_reading = reading;
		}
	}
}

/*
 * Carries a new Int64 sensor reading to event handlers, along with the session ID, context,
 * emitter object number and change type, which the PropertyChangedEventArgs base class receives.
 */
using System;


namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.ConstructionParameters;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using OcaBlob = Oca.Occ.DataTypes.OcaBlob;
    using OcaInt64 = Oca.Occ.DataTypes.OcaInt64;
	public sealed class OcaInt64SensorReadingChangedEventArgs : PropertyChangedEventArgs
	{
		private OcaInt64 m_reading;

		/// <summary>
		/// The new Int64 reading value.
		/// </summary>
		public OcaInt64 Reading
		{
			get { return m_reading; }
		}

		/// <summary>
		/// Internal, so only code in this assembly creates these arguments; the reading is stored
		/// once here and is only exposed read-only through Reading.
		/// </summary>
		internal OcaInt64SensorReadingChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo,
			OcaInt64 reading, OcaPropertyChangeType changeType)
			: base(sessionID, context, emitterONo, changeType)
		{
			m_reading = reading;
		}
	}
}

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
    using OcaBoolean = Oca.Occ.DataTypes.OcaBoolean;
    using OcaString = Oca.Occ.DataTypes.OcaString;
    using OcaInt16 = Oca.Occ.DataTypes.OcaInt16;
	/// <summary>
	/// Carries a 16-bit integer reading to ReadingChanged subscribers along with the base event
	/// data.
	/// </summary>
	public sealed class OcaInt16SensorReadingChangedEventArgs : PropertyChangedEventArgs
	{
		private OcaInt16 m_reading;

		/// <summary>
		/// The new Int16 reading value.
		/// </summary>
		public OcaInt16 Reading
		{
			get { return m_reading; }
		}

		internal OcaInt16SensorReadingChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo,
			OcaInt16 reading, OcaPropertyChangeType changeType)
			: base(sessionID, context, emitterONo, changeType)
		{
			// The reading is fixed at construction and exposed read-only to every subscriber.
			m_reading = reading;
		}
	}

	/// <summary>
	/// Class used to inject "fake" events that are generated in the local OCF process,
	/// but have meaning to fake devices in the local process.
	/// </summary>
	public partial class OcaInt16SensorEventHandler : OcaBasicSensorEventHandler
	{
		/// <summary>
		/// Lets derived handlers supply their own base setup without going through the host
		/// interface and director.
		/// </summary>
		protected OcaInt16SensorEventHandler()
		{
		}

		/// <summary>
		/// Kept for older callers; it forwards to the process-wide host interface and director
		/// instances.
		/// </summary>
		[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaInt16SensorEventHandler(
			OcaONo objectNumber,
			OcaBoolean lockable,
			OcaString role)
			:this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
		{
			// Intentionally left empty.
		}

		/// <summary>
		/// This event is generated when the reading of the Int16 sensor changes.
		/// </summary>
		public event EventHandler<OcaInt16SensorReadingChangedEventArgs> ReadingChanged;

		/// <summary>
		/// The native layer passes the reading as a plain Int16, which is forwarded unchanged to
		/// OnReadingChanged.
		/// </summary>
		internal unsafe void InternalOnReadingChanged(
			ushort sessionID, global::OcaBlob* context,
			uint emitterONo, Int16 reading, global::OcaPropertyChangeType changeType)
		{
			OnReadingChanged(sessionID, context, emitterONo, reading, changeType);
		}
	}
}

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
	/// <summary>
	/// Carries a gain reading to ReadingChanged subscribers together with the session, context,
	/// emitter and change type held by the base class.
	/// </summary>
	public sealed class OcaGainSensorReadingChangedEventArgs : PropertyChangedEventArgs
	{
		private OcaDB m_reading;

		/// <summary>
		/// The new gain reading value.
		/// </summary>
		public OcaDB Reading
		{
			get { return m_reading; }
		}

		internal OcaGainSensorReadingChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo,
			OcaDB reading, OcaPropertyChangeType changeType)
			: base(sessionID, context, emitterONo, changeType)
		{
			// The reading is fixed at construction and exposed read-only, so every subscriber sees
			// the same value.
			m_reading = reading;
		}
	}

	/// <summary>
	/// Class used to inject "fake" events that are generated in the local OCF process,
	/// but have meaning to fake devices in the local process.
	/// </summary>
	public partial class OcaGainSensorEventHandler : OcaSensorEventHandler
	{
		/// <summary>
		/// Lets derived handlers supply their own base setup without going through the host
		/// interface and director.
		/// </summary>
		protected OcaGainSensorEventHandler()
		{
		}

		/// <summary>
		/// Kept for older callers; it forwards to the process-wide host interface and director
		/// instances.
		/// </summary>
		[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaGainSensorEventHandler(
			OcaONo objectNumber,
			OcaBoolean lockable,
			OcaString role)
			:this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
		{
			// Intentionally left empty.
		}

		/// <summary>
		/// This event is generated when the reading of the gain sensor changes.
		/// </summary>
		public event EventHandler<OcaGainSensorReadingChangedEventArgs> ReadingChanged;

		/// <summary>
		/// Entry point for the native layer; the reading arrives as a float together with a raw
		/// context pointer and is forwarded unchanged to OnReadingChanged.
		/// </summary>
		internal unsafe void InternalOnReadingChanged(
			ushort sessionID, global::OcaBlob* context,
			uint emitterONo, float reading, global::OcaPropertyChangeType changeType)
		{
			OnReadingChanged(sessionID, context, emitterONo, reading, changeType);
		}
	}
}

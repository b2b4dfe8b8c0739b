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
	/// Carries an impedance reading to ReadingChanged subscribers along with the base event data.
	/// </summary>
	public sealed class OcaImpedanceSensorReadingChangedEventArgs : PropertyChangedEventArgs
	{
		private OcaImpedance m_reading;

		/// <summary>
		/// The new impedance reading value.
		/// </summary>
		public OcaImpedance Reading
		{
			get { return m_reading; }
		}

		internal OcaImpedanceSensorReadingChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo,
			OcaImpedance reading, OcaPropertyChangeType changeType)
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
	public partial class OcaImpedanceSensorEventHandler : OcaSensorEventHandler
	{
		/// <summary>
		/// Lets derived handlers supply their own base setup without going through the host
		/// interface and director.
		/// </summary>
		protected OcaImpedanceSensorEventHandler()
		{
		}

		/// <summary>
		/// Kept for older callers; it forwards to the process-wide host interface and director
		/// instances.
		/// </summary>
		[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaImpedanceSensorEventHandler(
			OcaONo objectNumber,
			OcaBoolean lockable,
			OcaString role)
			:this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
		{
			// Intentionally left empty.
		}

		/// <summary>
		/// This event is generated when the reading of the impedance sensor changes.
		/// </summary>
		public event EventHandler<OcaImpedanceSensorReadingChangedEventArgs> ReadingChanged;

		/// <summary>
		/// The impedance arrives as a pointer to a native structure rather than by value as the
		/// scalar readings do; it is forwarded unchanged to OnReadingChanged.
		/// </summary>
		internal unsafe void InternalOnReadingChanged(
			ushort sessionID, global::OcaBlob* context,
			uint emitterONo, global::OcaImpedance* reading, global::OcaPropertyChangeType changeType)
		{
			OnReadingChanged(sessionID, context, emitterONo, reading, changeType);
		}
	}
}

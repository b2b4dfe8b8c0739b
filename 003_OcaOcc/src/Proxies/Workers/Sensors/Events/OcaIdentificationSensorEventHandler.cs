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
	/// An identify event carries no value of its own, only the session, context and emitter from
	/// the base class.
	/// </summary>
	public sealed class OcaIdentificationSensorIdentifyEventArgs : OcaEventArgs
	{
		/// <summary>
		/// Internal so that only this library creates these arguments from incoming native events.
		/// </summary>
		internal OcaIdentificationSensorIdentifyEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo)
			: base(sessionID, context, emitterONo)
		{
		}
	}

	/// <summary>
	/// Class used to inject "fake" events that are generated in the local OCF process,
	/// but have meaning to fake devices in the local process.
	/// </summary>
	public partial class OcaIdentificationSensorEventHandler : OcaSensorEventHandler
	{
		/// <summary>
		/// Lets derived handlers supply their own base setup without going through the host
		/// interface and director.
		/// </summary>
		protected OcaIdentificationSensorEventHandler()
		{
		}

		/// <summary>
		/// Kept for older callers; it forwards to the process-wide host interface and director
		/// instances.
		/// </summary>
		[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaIdentificationSensorEventHandler(
			OcaONo objectNumber,
			OcaBoolean lockable,
			OcaString role)
			:this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
		{
			// Intentionally left empty.
		}

		/// <summary>
		/// This event is generated when the identification sensor signals an identify event.
		/// </summary>
		public event EventHandler<OcaIdentificationSensorIdentifyEventArgs> Identify;

		/// <summary>
		/// This method is injected by the user's container code to trigger the events in the target
		/// fake devices that are hooked up to this event handler.
		/// </summary>
		/// <param name="sessionID">The session ID of the device through which the event arrives</param>
		/// <param name="context">generally a well-known value</param>
		/// <param name="emitterONo">Local object number of the object that emitted the event</param>
		internal unsafe void InternalOnIdentify(ushort sessionID, global::OcaBlob* context, uint emitterONo)
		{
			// Unlike the reading handlers, no value or change type is passed, because an identify
			// event carries none.
			OnIdentify(sessionID, context, emitterONo);
		}
	}
}

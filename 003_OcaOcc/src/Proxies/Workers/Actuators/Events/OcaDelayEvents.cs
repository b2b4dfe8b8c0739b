using System;
using System.Runtime;
using System.Security;



namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;
    using Oca.HostInterface.Interfaces;
	/// <summary>
	/// Encapsulates the arguments for the DelayTimeChanged event
	/// </summary>
	public sealed class OcaDelayDelayTimeChangedEventArgs : PropertyChangedEventArgs
	{
		/// <summary>
		/// Set once in the constructor; the class has no setter.
		/// </summary>
		private OcaTimeInterval m_delayTime;
		public OcaTimeInterval DelayTime
		{
			get
			{
				return m_delayTime;
			}
		}

		/// <summary>
		/// Internal so that only the library builds these arguments from native notifications.
		/// </summary>
		internal OcaDelayDelayTimeChangedEventArgs(
			OcaSessionID sessionID,
			OcaBlob context,
			OcaONo emitterONo,
			OcaTimeInterval delayTime,
			OcaPropertyChangeType changeType) : base (sessionID, context, emitterONo, changeType)
		{
			m_delayTime = delayTime;
		}
	}


	/// <summary>
	/// Event handler for handling property notification events from a OcaDelay object.
	/// </summary>
	public partial class OcaDelayEventHandler : OcaActuatorEventHandler
	{
		/// <summary>
		/// Protected on purpose: only derived classes can instantiate an event handler.
		/// </summary>
		protected OcaDelayEventHandler()
		{
		}

		/// <summary>
		/// Constructs an event handler for <see cref="OcaActuator"/>
		/// </summary>
		/// <param name="objectNumber">Object number object uses in the subscription</param>
		/// <param name="lockable">True if the object is lockable</param>
		/// <param name="role">Role of this object</param>
		[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaDelayEventHandler(OcaONo objectNumber,
										OcaBoolean lockable,
										OcaString role) : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, 
                                                                Oca.Ocf.Interfaces.DirectorInstance.Director,
										                        objectNumber,  
                                                                lockable,
										                        role)
		{
		}


		/// <summary>
		/// Handlers run on whatever thread delivers the native notification.
		/// </summary>
		public event EventHandler<OcaDelayDelayTimeChangedEventArgs> DelayTimeChanged;

		/// <summary>
		/// Raises the DelayTimeChanged event.
		/// </summary>
		protected void raise_DelayTimeChanged(object sender, OcaDelayDelayTimeChangedEventArgs e)
		{
			// Copying to a local first avoids a null call if the last handler unsubscribes between
			// the check and the call.
			EventHandler<OcaDelayDelayTimeChangedEventArgs> handler = DelayTimeChanged;
			if (null != handler)
			{
				handler(sender, e);
			}
		}

		/// <summary>
		/// Entry point from native code; the raw session ID, object number and float are passed on
		/// to OnDelayTimeChanged, which builds the managed arguments.
		/// </summary>
		internal unsafe void InternalOnDelayTimeChanged(
			ushort sessionID,
			global::OcaBlob* context,
			uint emitterONo,
			float delayTime,
			OcaPropertyChangeType changeType)
		{
			OnDelayTimeChanged(sessionID, context, emitterONo, delayTime, changeType);
		}
	}
}

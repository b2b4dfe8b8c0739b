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
	/// Encapsulates the arguments for the DelayValueChanged event
	/// </summary>
	public sealed class OcaDelayExtendedDelayValueChangedEventArgs : PropertyChangedEventArgs
	{
		/// <summary>
		/// Holds the same instance passed in; the getter returns it as is.
		/// </summary>
		private OcaDelayValue m_delayValue;
		public OcaDelayValue DelayValue
		{
			get
			{
				return m_delayValue;
			}
		}

		/// <summary>
		/// Internal so only the library creates these from native notifications.
		/// </summary>
		internal OcaDelayExtendedDelayValueChangedEventArgs(
			OcaSessionID sessionID,
			OcaBlob context,
			OcaONo emitterONo,
			OcaDelayValue delayValue,
			OcaPropertyChangeType changeType) : base (sessionID, context, emitterONo, changeType)
		{
			m_delayValue = delayValue;
		}
	}


	/// <summary>
	/// Event handler for handling property notification events from a OcaDelayExtended object.
	/// </summary>
	public partial class OcaDelayExtendedEventHandler : OcaDelayEventHandler
	{
		/// <summary>
		/// Protected on purpose: only derived classes can instantiate an event handler.
		/// </summary>
		protected OcaDelayExtendedEventHandler()
		{
		}

		/// <summary>
		/// Constructs an event handler for <see cref="OcaDelay"/>
		/// </summary>
		/// <param name="objectNumber">Object number object uses in the subscription</param>
		/// <param name="lockable">True if the object is lockable</param>
		/// <param name="role">Role of this object</param>
		[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaDelayExtendedEventHandler(OcaONo objectNumber,
										OcaBoolean lockable,
										OcaString role) : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, 
                                                                Oca.Ocf.Interfaces.DirectorInstance.Director,
										                        objectNumber,  
                                                                lockable,
										                        role)
		{
		}


		/// <summary>
		/// Raised for OcaDelayExtended objects in addition to the DelayTimeChanged event inherited
		/// from the base handler.
		/// </summary>
		public event EventHandler<OcaDelayExtendedDelayValueChangedEventArgs> DelayValueChanged;

		/// <summary>
		/// Raises the DelayValueChanged event.
		/// </summary>
		protected void raise_DelayValueChanged(object sender, OcaDelayExtendedDelayValueChangedEventArgs e)
		{
			// The local copy stops a concurrent unsubscribe from making the call hit null.
			EventHandler<OcaDelayExtendedDelayValueChangedEventArgs> handler = DelayValueChanged;
			if (null != handler)
			{
				handler(sender, e);
			}
		}
	}
}

using System;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies;
    using Oca.Ocf.Interfaces;
	/// <summary>
	/// The OCP.06 - OCA string wrapper actuator event.
	/// </summary>
	public sealed class OcaStringActuatorSettingChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
	{
		/// <summary>
		/// Holds the same reference that was given to the constructor; no copy is made.
		/// </summary>
		private Oca.Occ.DataTypes.OcaString m_setting;

		/// <summary>
		/// May be null if the event was raised with a null setting; nothing here checks it.
		/// </summary>
		public Oca.Occ.DataTypes.OcaString Setting
		{
			get
			{
				return (this.m_setting);
			}
		}

		// //////////////////////////////////
		//  Constructors
		// //////////////////////////////////

		internal OcaStringActuatorSettingChangedEventArgs(
			OcaSessionID sessionID,
			Oca.Occ.DataTypes.OcaBlob context,
			OcaONo emitterONo,
			Oca.Occ.DataTypes.OcaString setting,
			Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
				{
					// Stored without validation.
					m_setting = setting;
				}
	}
	/// <summary>
	/// The OCP.06 - OCA string wrapper actuator event handler. This is a standard component of OCA.
	/// </summary>
	public partial class OcaStringActuatorEventHandler : OcaBasicActuatorEventHandler
	{
		#region Construction

		// //////////////////////////////////
		// Construction 
		// //////////////////////////////////

		/// <summary>
		/// Constructor used when creating the object via reflection.
		/// </summary>
		/// <remarks>
		/// You should never subclass the constructors. New versions will most likely have different signatures. 
		/// </remarks>
		protected OcaStringActuatorEventHandler()
		{
		}

		[System.Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaStringActuatorEventHandler(OcaONo objectNumber, OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role) : this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
		{
		}
		#endregion

		#region Events

		// //////////////////////////////////
		// OcaStringActuatorEventHandler Events 
		// //////////////////////////////////

		/// <summary>
		/// Occurs when the Setting of an <see cref="Oca.Occ.Proxies.Workers.Actuators.OcaStringActuatorProxy"/> has been changed.
		/// </summary>
		public event System.EventHandler<OcaStringActuatorSettingChangedEventArgs> SettingChanged;

		/// <summary>
		/// Raises the <see cref="SettingChanged"/> event.
		/// </summary>
		/// <param name="sender">The source of the event</param>
		/// <param name="args">The data of the event</param>
		protected void raise_SettingChanged(object sender, OcaStringActuatorSettingChangedEventArgs args)
		{
			// Copied to a local first so a handler removed on another thread between the check and
			// the call cannot cause a null invocation.
			System.EventHandler<OcaStringActuatorSettingChangedEventArgs> handler = this.SettingChanged;
			// With no subscribers, raising is a silent no-op.
			if (null != handler)
			{
				// Runs on the calling thread, which for device notifications is whichever thread
				// the native side uses.
				handler(sender, args);
			}
		}
		#endregion
		
		#region NativeInterop

		// //////////////////////////////////
		// Native Interop 
		// //////////////////////////////////

		/// <summary>
		/// Raises the <see cref="SettingChanged"/> event.
		/// </summary>
		/// <param name="sessionID">The identifier of the session in which the event occurred</param>
		/// <param name="context">Additional context in which the event occurred</param>
		/// <param name="emitterONo">The original object number of the device that emitted the event</param>
		/// <param name="setting">The new setting of the <see cref="Oca.Occ.Proxies.Workers.Actuators.OcaStringActuatorProxy"/></param>
		/// <param name="changeType">The changeType of the event</param>
		internal unsafe void InternalOnSettingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* setting, OcaPropertyChangeType changeType)
		{
			// Entry point called from native code. It hands the raw pointers straight to
			// OnSettingChanged, which is expected to turn them into managed event arguments; they
			// are only valid during this call.
			OnSettingChanged(sessionID, context, emitterONo, setting, changeType);
		}
		#endregion
	}
}

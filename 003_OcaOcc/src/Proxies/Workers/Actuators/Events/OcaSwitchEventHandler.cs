using System;
using System.Collections.ObjectModel;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies;
    using Oca.Ocf.Interfaces;
	/// <summary>
	/// The OCP.04 - OCA signal processor for switches event.
	/// </summary>
	public sealed class OcaSwitchPositionChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
	{
		/// <summary>
		/// Set once in the constructor and exposed read-only.
		/// </summary>
		private OcaUint16 m_position;

		public OcaUint16 Position
		{
			get
			{
				return (this.m_position);
			}
		}

		// //////////////////////////////////
		//  Constructors
		// //////////////////////////////////

		internal OcaSwitchPositionChangedEventArgs(
			OcaSessionID sessionID,
			Oca.Occ.DataTypes.OcaBlob context,
			OcaONo emitterONo,
			OcaUint16 position,
			Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
				{
					// Stored as given; range is not checked.
					m_position = position;
				}
	}
	/// <summary>
	/// The OCP.04 - OCA switches position names event.
	/// </summary>
	public sealed class OcaSwitchPositionNamesChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
	{
		/// <summary>
		/// Held by reference; changes made through the source list will show here.
		/// </summary>
		private ReadOnlyCollection<Oca.Occ.DataTypes.OcaString> m_positionNames;

		public ReadOnlyCollection<Oca.Occ.DataTypes.OcaString> PositionNames
		{
			get
			{
				return (this.m_positionNames);
			}
		}

		// //////////////////////////////////
		//  Constructors
		// //////////////////////////////////

		internal OcaSwitchPositionNamesChangedEventArgs(
			OcaSessionID sessionID,
			Oca.Occ.DataTypes.OcaBlob context,
			OcaONo emitterONo,
			ReadOnlyCollection<Oca.Occ.DataTypes.OcaString> positionNames,
			Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
				{
					// Stored without a null check, so PositionNames can be null.
					m_positionNames = positionNames;
				}
	}
	/// <summary>
	/// The OCP.04 - OCA switches position enable event.
	/// </summary>
	public sealed class OcaSwitchPositionEnableChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
	{
		/// <summary>
		/// Entry i holds the enabled flag for position i, in the same index space as
		/// SetPositionEnabled.
		/// </summary>
		private ReadOnlyCollection<OcaBoolean> m_positionEnable;

		public ReadOnlyCollection<OcaBoolean> PositionEnable
		{
			get
			{
				return (this.m_positionEnable);
			}
		}

		// //////////////////////////////////
		//  Constructors
		// //////////////////////////////////

		internal OcaSwitchPositionEnableChangedEventArgs(
			OcaSessionID sessionID,
			Oca.Occ.DataTypes.OcaBlob context,
			OcaONo emitterONo,
			ReadOnlyCollection<OcaBoolean> positionEnable,
			Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
				{
					// Stored by reference without validation.
					m_positionEnable = positionEnable;
				}
	}
	/// <summary>
	/// The OCP.04 - OCA signal processor for switches event handler. This is a standard component of OCA.
	/// </summary>
	public partial class OcaSwitchEventHandler : OcaActuatorEventHandler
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
		protected OcaSwitchEventHandler()
		{
		}

		/// <summary>
		/// Forwards to the main constructor with the shared host interface and director singletons.
		/// </summary>
		[System.Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaSwitchEventHandler(OcaONo objectNumber, OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role) : this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
		{
		}
		#endregion

		#region Events

		// //////////////////////////////////
		// OcaSwitchEventHandler Events 
		// //////////////////////////////////

		/// <summary>
		/// Occurs when the Position of an <see cref="Oca.Occ.Proxies.Workers.Actuators.OcaSwitchProxy"/> has been changed.
		/// </summary>
		public event System.EventHandler<OcaSwitchPositionChangedEventArgs> PositionChanged;

		/// <summary>
		/// Raises the <see cref="PositionChanged"/> event.
		/// </summary>
		/// <param name="sender">The source of the event</param>
		/// <param name="args">The data of the event</param>
		protected void raise_PositionChanged(object sender, OcaSwitchPositionChangedEventArgs args)
		{
			// Copied locally so an unsubscribe on another thread cannot null it between the check
			// and the call.
			System.EventHandler<OcaSwitchPositionChangedEventArgs> handler = this.PositionChanged;
			// Raising with no subscribers does nothing.
			if (null != handler)
			{
				// Handlers run synchronously on the raising thread; an exception from one stops
				// later handlers.
				handler(sender, args);
			}
		}
		/// <summary>
		/// Occurs when the PositionName of <see cref="Oca.Occ.Proxies.Workers.Actuators.OcaSwitchProxy"/> has been changed.
		/// </summary>
		public event System.EventHandler<OcaSwitchPositionNamesChangedEventArgs> PositionNamesChanged;

		/// <summary>
		/// Raises the <see cref="PositionNamesChanged"/> event.
		/// </summary>
		/// <param name="sender">The source of the event</param>
		/// <param name="args">The data of the event</param>
		protected void raise_PositionNamesChanged(object sender, OcaSwitchPositionNamesChangedEventArgs args)
		{
			// Local copy for the same race-free null check used in raise_PositionChanged.
			System.EventHandler<OcaSwitchPositionNamesChangedEventArgs> handler = this.PositionNamesChanged;
			if (null != handler)
			{
				// Runs synchronously on the calling thread.
				handler(sender, args);
			}
		}
		/// <summary>
		/// Occurs when the PositionEnable of <see cref="Oca.Occ.Proxies.Workers.Actuators.OcaSwitchProxy"/> has been changed.
		/// </summary>
		public event System.EventHandler<OcaSwitchPositionEnableChangedEventArgs> PositionEnableChanged;

		/// <summary>
		/// Raises the <see cref="PositionEnableChanged"/> event.
		/// </summary>
		/// <param name="sender">The source of the event</param>
		/// <param name="args">The data of the event</param>
		protected void raise_PositionEnableChanged(object sender, OcaSwitchPositionEnableChangedEventArgs args)
		{
			// Local copy, as in the other raise methods, avoids a race with unsubscription.
			System.EventHandler<OcaSwitchPositionEnableChangedEventArgs> handler = this.PositionEnableChanged;
			if (null != handler)
			{
				// Runs synchronously on the calling thread.
				handler(sender, args);
			}
		}
		#endregion
		
		#region NativeInterop

		// //////////////////////////////////
		// Native Interop 
		// //////////////////////////////////

		/// <summary>
		/// Raises the <see cref="PositionChanged"/> event.
		/// </summary>
		/// <param name="sessionID">The identifier of the session in which the event occurred</param>
		/// <param name="context">Additional context in which the event occurred</param>
		/// <param name="emitterONo">The original object number of the device that emitted the event</param>
		/// <param name="position">The new position of the <see cref="Oca.Occ.Proxies.Workers.Actuators.OcaSwitchProxy"/></param>
		/// <param name="changeType">The changeType of the event</param>
		internal unsafe void InternalOnPositionChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort position, OcaPropertyChangeType changeType)
		{
			// Called from native code with a position already widened to ushort; the context
			// pointer is only valid during this call.
			OnPositionChanged(sessionID, context, emitterONo, position, changeType);
		}
		/// <summary>
		/// Raises the <see cref="PositionNamesChanged"/> event.
		/// </summary>
		/// <param name="sessionID">The identifier of the session in which the event occurred</param>
		/// <param name="context">Additional context in which the event occurred</param>
		/// <param name="emitterONo">The original object number of the device that emitted the event</param>
		/// <param name="positionNames">The new position names of the <see cref="Oca.Occ.Proxies.Workers.Actuators.OcaSwitchProxy"/></param>
		/// <param name="changeType">The changeType of the event</param>
		internal unsafe void InternalOnPositionNamesChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaSwitchProxyOcaStringList* positionNames, OcaPropertyChangeType changeType)
		{
			// The native list pointer is handed on unconverted; OnPositionNamesChanged must copy
			// it before the call returns.
			OnPositionNamesChanged(sessionID, context, emitterONo, positionNames, changeType);
		}
		/// <summary>
		/// Raises the <see cref="PositionEnableChanged"/> event.
		/// </summary>
		/// <param name="sessionID">The identifier of the session in which the event occurred</param>
		/// <param name="context">Additional context in which the event occurred</param>
		/// <param name="emitterONo">The original object number of the device that emitted the event</param>
		/// <param name="positionEnable">The new enabled flags of the positions of the <see cref="Oca.Occ.Proxies.Workers.Actuators.OcaSwitchProxy"/></param>
		/// <param name="changeType">The changeType of the event</param>
		internal unsafe void InternalOnPositionEnableChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaSwitchProxyOcaBooleanList* positionEnable, OcaPropertyChangeType changeType)
		{
			// Same rule as for names: the native list is valid only during this call and must be
			// copied by OnPositionEnableChanged.
			OnPositionEnableChanged(sessionID, context, emitterONo, positionEnable, changeType);
		}
		#endregion
	}
}

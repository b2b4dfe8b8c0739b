/*
 * Collects subscribers for mute state changes and delivers notifications to them. The StateChanged
 * accessors build a multicast delegate in one private field, and raise_StateChanged invokes that
 * delegate. InternalOnStateChanged takes the raw session ID, context blob pointer, emitter object
 * number, state and change type, and passes them unchanged to OnStateChanged.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    using Oca.Ocf.Interfaces;
	/// <summary>
	/// Base class event handler for Mute.
	/// </summary>
	public partial class OcaMuteEventHandler : OcaActuatorEventHandler
	{
		private System.EventHandler<OcaMuteStateChangedEventArgs> m_stateChangedEventHandler;

		protected OcaMuteEventHandler()
		{
		}

		[System.Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaMuteEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
			: this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
		{
		}

		public event EventHandler<OcaMuteStateChangedEventArgs> StateChanged
		{
			// Synchronized takes a lock on the instance, so two threads subscribing at once cannot
			// both read the old list and lose one of the handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_stateChangedEventHandler = (System.EventHandler<OcaMuteStateChangedEventArgs>)System.Delegate.Combine(m_stateChangedEventHandler, value);
				System.GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_stateChangedEventHandler = (System.EventHandler<OcaMuteStateChangedEventArgs>)System.Delegate.Remove(m_stateChangedEventHandler, value);
				System.GC.KeepAlive(this);
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_StateChanged(object value0, OcaMuteStateChangedEventArgs value1)
		{
			// Reading the field once into a local means a concurrent unsubscribe that empties the
			// list between the null check and the call cannot cause a null dereference.
			EventHandler<OcaMuteStateChangedEventArgs> eventDelegate = m_stateChangedEventHandler;
			if (null != eventDelegate)
			{
				eventDelegate(value0, value1);
			}
		}

		internal unsafe void InternalOnStateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo,
			Oca.Occ.DataTypes.Worker.OcaMuteState state, global::OcaPropertyChangeType changeType)
		{
			OnStateChanged(sessionID, context, emitterONo, state, changeType);
		}
	}
}

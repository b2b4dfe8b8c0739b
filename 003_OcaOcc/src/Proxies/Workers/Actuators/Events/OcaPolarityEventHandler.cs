/*
 * Collects subscribers for polarity state changes and notifies them. Subscriptions accumulate in
 * one private multicast delegate field under a lock on the instance, and raise_StateChanged
 * invokes that delegate. InternalOnStateChanged forwards the raw session ID, context blob pointer,
 * emitter object number, polarity state and change type unchanged to OnStateChanged.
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
	/// Base class event handler for Polarity.
	/// </summary>
	public partial class OcaPolarityEventHandler : OcaActuatorEventHandler
	{
		private System.EventHandler<OcaPolarityStateChangedEventArgs> m_stateChangedEventHandler;

		protected OcaPolarityEventHandler()
		{
		}

		/// <summary>
		/// This obsolete overload fills the host interface and director from the static
		/// OcfHostInterface.Instance and DirectorInstance.Director.
		/// </summary>
		[System.Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaPolarityEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
			: this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
		{
		}

		public event EventHandler<OcaPolarityStateChangedEventArgs> StateChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_stateChangedEventHandler = (System.EventHandler<OcaPolarityStateChangedEventArgs>)System.Delegate.Combine(m_stateChangedEventHandler, value);
				System.GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_stateChangedEventHandler = (System.EventHandler<OcaPolarityStateChangedEventArgs>)System.Delegate.Remove(m_stateChangedEventHandler, value);
				System.GC.KeepAlive(this);
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_StateChanged(object value0, OcaPolarityStateChangedEventArgs value1)
		{
			// The single read into a local keeps a concurrent unsubscribe from nulling the field
			// between the check and the call.
			EventHandler<OcaPolarityStateChangedEventArgs> eventDelegate = m_stateChangedEventHandler;
			if (null != eventDelegate)
			{
				eventDelegate(value0, value1);
			}
		}

		internal unsafe void InternalOnStateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo,
			Oca.Occ.DataTypes.Worker.OcaPolarityState state, global::OcaPropertyChangeType changeType)
		{
			OnStateChanged(sessionID, context, emitterONo, state, changeType);
		}
	}
}

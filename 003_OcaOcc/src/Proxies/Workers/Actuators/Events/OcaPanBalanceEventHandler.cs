/*
 * Collects subscribers for two pan/balance notifications, position and midpoint gain. Each has its
 * own private multicast delegate field, add/remove accessors and raise_ method, so handlers of one
 * event never see the other. InternalOnPositionChanged and InternalOnMidpointGainChanged take the
 * raw session ID, context blob pointer, emitter object number, a float value and a change type.
 * They pass these unchanged to OnPositionChanged and OnMidpointGainChanged.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    using Oca.Ocf.Interfaces;
	/// <summary>
	/// Base class event handler for PanBalance.
	/// </summary>
	public partial class OcaPanBalanceEventHandler : OcaActuatorEventHandler
	{
		/// <summary>
		/// Both fields stay null until the first handler of their event is added, and
		/// Delegate.Combine with a null list returns the new handler alone.
		/// </summary>
		private System.EventHandler<OcaPanBalancePositionChangedEventArgs> m_positionChangedEventHandler;
		private System.EventHandler<OcaPanBalanceMidpointGainChangedEventArgs> m_midpointGainChangedEventHandler;

		protected OcaPanBalanceEventHandler()
		{
		}

		[System.Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaPanBalanceEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
			: this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
		{
		}

		public event EventHandler<OcaPanBalancePositionChangedEventArgs> PositionChanged
		{
			// Synchronized locks on this one instance, which both events share, so adds and
			// removes on PositionChanged and MidpointGainChanged are serialized against each other
			// as well.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_positionChangedEventHandler = (System.EventHandler<OcaPanBalancePositionChangedEventArgs>)System.Delegate.Combine(m_positionChangedEventHandler, value);
				System.GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Delegate.Remove drops only the last matching occurrence, and leaves the list
				// unchanged when the handler was never added.
				m_positionChangedEventHandler = (System.EventHandler<OcaPanBalancePositionChangedEventArgs>)System.Delegate.Remove(m_positionChangedEventHandler, value);
				System.GC.KeepAlive(this);
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_PositionChanged(object value0, OcaPanBalancePositionChangedEventArgs value1)
		{
			EventHandler<OcaPanBalancePositionChangedEventArgs> eventDelegate = m_positionChangedEventHandler;
			if (null != eventDelegate)
			{
				// Handlers run in subscription order on the calling thread; an exception from one
				// stops the rest and propagates to the caller.
				eventDelegate(value0, value1);
			}
		}

		public event EventHandler<OcaPanBalanceMidpointGainChangedEventArgs> MidpointGainChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_midpointGainChangedEventHandler = (System.EventHandler<OcaPanBalanceMidpointGainChangedEventArgs>)System.Delegate.Combine(m_midpointGainChangedEventHandler, value);
				System.GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_midpointGainChangedEventHandler = (System.EventHandler<OcaPanBalanceMidpointGainChangedEventArgs>)System.Delegate.Remove(m_midpointGainChangedEventHandler, value);
				System.GC.KeepAlive(this);
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_MidpointGainChanged(object value0, OcaPanBalanceMidpointGainChangedEventArgs value1)
		{
			EventHandler<OcaPanBalanceMidpointGainChangedEventArgs> eventDelegate = m_midpointGainChangedEventHandler;
			if (null != eventDelegate)
			{
				eventDelegate(value0, value1);
			}
		}

		internal unsafe void InternalOnPositionChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo,
			float position, global::OcaPropertyChangeType changeType)
		{
			OnPositionChanged(sessionID, context, emitterONo, position, changeType);
		}

		internal unsafe void InternalOnMidpointGainChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo,
			float midpointGain, global::OcaPropertyChangeType changeType)
		{
			OnMidpointGainChanged(sessionID, context, emitterONo, midpointGain, changeType);
		}
	}
}

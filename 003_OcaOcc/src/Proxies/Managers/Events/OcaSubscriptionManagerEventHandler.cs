/*
 * Exposes the subscription-manager events StateChanged, NotificationsDisabled and SynchronizeState
 * to managed subscribers. Native callbacks enter through the InternalOn* methods, which hand raw
 * session, context, emitter and payload values to the matching On* method of this partial class.
 * The protected raise_* methods then invoke whatever delegates are stored in the three private
 * fields. Subscribing and unsubscribing lock on the instance, while raising reads a field once
 * without a lock.
 */
namespace Oca.Occ.Proxies.Managers.Events
{
	using System;
	using System.Runtime.CompilerServices;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;

	public partial class OcaSubscriptionManagerEventHandler : OcaManagerEventHandler
	{
		/// <summary>
		/// Each field holds the combined invocation list of one event and is null while nobody is
		/// subscribed; only the add and remove accessors below write it.
		/// </summary>
		private EventHandler<OcaSubscriptionManagerStateChangedEventArgs> m_StateChanged;
		private EventHandler<OcaSubscriptionManagerNotificationsDisabledEventArgs> m_NotificationsDisabled;
		private EventHandler<OcaSubscriptionManagerSynchronizeStateEventArgs> m_SynchronizeState;

		/// <summary>
		/// Chains to the five-argument constructor, supplying the process-wide host interface and
		/// director so callers pass only object number, lockable flag and role.
		/// </summary>
		[global::System.Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaSubscriptionManagerEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
			: this(global::Oca.HostInterface.Interfaces.OcfHostInterface.Instance,
			      global::Oca.Ocf.Interfaces.DirectorInstance.Director,
			      objectNumber,
			      lockable,
			      role)
		{
		}

		/// <summary>
		/// Parameterless constructor for derived classes; it sets none of the event fields, so each
		/// event starts with no subscribers.
		/// </summary>
		protected OcaSubscriptionManagerEventHandler()
		{
		}

		public event EventHandler<OcaSubscriptionManagerStateChangedEventArgs> StateChanged
		{
			// Synchronized locks on this instance, so concurrent add and remove calls cannot lose
			// an update to the read-combine-write of m_StateChanged; KeepAlive keeps the object
			// reachable until the assignment finishes.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_StateChanged = (EventHandler<OcaSubscriptionManagerStateChangedEventArgs>)global::System.Delegate.Combine(m_StateChanged, value); global::System.GC.KeepAlive(this); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_StateChanged = (EventHandler<OcaSubscriptionManagerStateChangedEventArgs>)global::System.Delegate.Remove(m_StateChanged, value); global::System.GC.KeepAlive(this); }
		}
		protected void raise_StateChanged(object value0, OcaSubscriptionManagerStateChangedEventArgs value1)
		{
			// The field is copied to a local first so that a remove on another thread between the
			// null check and the call cannot leave a null delegate to invoke; handlers run on the
			// caller's thread, in the order they were added.
			EventHandler<OcaSubscriptionManagerStateChangedEventArgs> _event = m_StateChanged;
			// With no subscribers the call does nothing.
			if (null != _event)
				_event(value0, value1);
		}
		public event EventHandler<OcaSubscriptionManagerNotificationsDisabledEventArgs> NotificationsDisabled
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_NotificationsDisabled = (EventHandler<OcaSubscriptionManagerNotificationsDisabledEventArgs>)global::System.Delegate.Combine(m_NotificationsDisabled, value); global::System.GC.KeepAlive(this); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_NotificationsDisabled = (EventHandler<OcaSubscriptionManagerNotificationsDisabledEventArgs>)global::System.Delegate.Remove(m_NotificationsDisabled, value); global::System.GC.KeepAlive(this); }
		}
		protected void raise_NotificationsDisabled(object value0, OcaSubscriptionManagerNotificationsDisabledEventArgs value1)
		{
			EventHandler<OcaSubscriptionManagerNotificationsDisabledEventArgs> _event = m_NotificationsDisabled;
			if (null != _event)
				_event(value0, value1);
		}
		public event EventHandler<OcaSubscriptionManagerSynchronizeStateEventArgs> SynchronizeState
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_SynchronizeState = (EventHandler<OcaSubscriptionManagerSynchronizeStateEventArgs>)global::System.Delegate.Combine(m_SynchronizeState, value); global::System.GC.KeepAlive(this); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_SynchronizeState = (EventHandler<OcaSubscriptionManagerSynchronizeStateEventArgs>)global::System.Delegate.Remove(m_SynchronizeState, value); global::System.GC.KeepAlive(this); }
		}
		protected void raise_SynchronizeState(object value0, OcaSubscriptionManagerSynchronizeStateEventArgs value1)
		{
			EventHandler<OcaSubscriptionManagerSynchronizeStateEventArgs> _event = m_SynchronizeState;
			if (null != _event)
				_event(value0, value1);
		}

        /// <summary>
        /// The InternalOn* methods take native pointers and raw integer values; the pointers are
        /// passed on unchanged, so they must stay valid for the duration of the On* call.
        /// </summary>
        internal unsafe void InternalOnStateChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::OcaSubscriptionManagerState state, global::OcaPropertyChangeType changeType)
        {
			OnStateChanged(sessionID, context, emitterONo, state, changeType);
        }

        internal unsafe void InternalOnNotificationsDisabled(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo)
        {
			OnNotificationsDisabled(sessionID, context, emitterONo);
        }

        /// <summary>
        /// objectsWithUpdatedState is a native list pointer forwarded as is; the SynchronizeState
        /// event args expose the list as a read-only collection of object numbers.
        /// </summary>
        internal unsafe void InternalOnSynchronizeState(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::NativeOcaNoList* objectsWithUpdatedState)
        {
			OnSynchronizeState(sessionID, context, emitterONo, objectsWithUpdatedState);
		}
	}
}

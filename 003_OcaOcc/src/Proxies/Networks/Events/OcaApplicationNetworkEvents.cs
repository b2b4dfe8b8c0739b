/*
 * Carries property-change notifications for an application network object to .NET subscribers.
 * Each of the six sealed argument classes extends PropertyChangedEventArgs with one new property
 * value that is set at construction and can only be read afterwards. The handler class keeps one
 * delegate field per property and exposes it as an event whose add and remove accessors lock on
 * the instance. Each field also has a protected raise_ method that invokes it. The internal unsafe
 * InternalOn methods accept native pointers and raw integers and pass them unchanged to the
 * matching On method.
 */
namespace Oca.Occ.Proxies.Networks.Events
{
	using System;
	using System.Collections.ObjectModel;
	using System.Runtime.CompilerServices;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.EventSubscription;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.DataTypes.Network;
	using Oca.Occ.Proxies.Events;

	/// <summary>
	/// Holds the label value reported with a label change; the shared session, context, emitter and
	/// change type live in PropertyChangedEventArgs.
	/// </summary>
	public sealed class OcaApplicationNetworkLabelChangedEventArgs : PropertyChangedEventArgs
	{
		private OcaString m_label;
		public OcaString Label
		{
			get { return m_label; }
		}
		/// <summary>
		/// The four shared values go to the base constructor; only the label is stored here, and it
		/// is not checked for null.
		/// </summary>
		internal OcaApplicationNetworkLabelChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaString label, OcaPropertyChangeType changeType)
			: base(sessionID, context, emitterONo, changeType)
		{
			m_label = label;
		}
	}

	/// <summary>
	/// Holds the OcaONo given as the owner when an owner change is reported.
	/// </summary>
	public sealed class OcaApplicationNetworkOwnerChangedEventArgs : PropertyChangedEventArgs
	{
		private OcaONo m_owner;
		public OcaONo Owner
		{
			get { return m_owner; }
		}
		internal OcaApplicationNetworkOwnerChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaONo owner, OcaPropertyChangeType changeType)
			: base(sessionID, context, emitterONo, changeType)
		{
			m_owner = owner;
		}
	}

	/// <summary>
	/// Holds the service ID reported with a change and exposes it through Name.
	/// </summary>
	public sealed class OcaApplicationNetworkServiceIDChangedEventArgs : PropertyChangedEventArgs
	{
		private OcaApplicationNetworkServiceID m_name;
		public OcaApplicationNetworkServiceID Name
		{
			get { return m_name; }
		}
		internal OcaApplicationNetworkServiceIDChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaApplicationNetworkServiceID name, OcaPropertyChangeType changeType)
			: base(sessionID, context, emitterONo, changeType)
		{
			m_name = name;
		}
	}

	public sealed class OcaApplicationNetworkSystemInterfacesChangedEventArgs : PropertyChangedEventArgs
	{
		/// <summary>
		/// Stores the collection reference it is given, so if the list wrapped by this
		/// ReadOnlyCollection changes, SystemInterfaces shows the change.
		/// </summary>
		private ReadOnlyCollection<OcaNetworkSystemInterfaceDescriptor> m_systemInterfaces;
		public ReadOnlyCollection<OcaNetworkSystemInterfaceDescriptor> SystemInterfaces
		{
			get { return m_systemInterfaces; }
		}
		internal OcaApplicationNetworkSystemInterfacesChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaNetworkSystemInterfaceDescriptor> systemInterfaces, OcaPropertyChangeType changeType)
			: base(sessionID, context, emitterONo, changeType)
		{
			m_systemInterfaces = systemInterfaces;
		}
	}

	/// <summary>
	/// Holds the OcaApplicationNetworkState value reported with a state change.
	/// </summary>
	public sealed class OcaApplicationNetworkStateChangedEventArgs : PropertyChangedEventArgs
	{
		private OcaApplicationNetworkState m_state;
		public OcaApplicationNetworkState State
		{
			get { return m_state; }
		}
		internal OcaApplicationNetworkStateChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaApplicationNetworkState state, OcaPropertyChangeType changeType)
			: base(sessionID, context, emitterONo, changeType)
		{
			m_state = state;
		}
	}

	/// <summary>
	/// Holds the 16-bit error code reported with an error code change.
	/// </summary>
	public sealed class OcaApplicationNetworkErrorCodeChangedEventArgs : PropertyChangedEventArgs
	{
		private OcaUint16 m_errorCode;
		public OcaUint16 ErrorCode
		{
			get { return m_errorCode; }
		}
		internal OcaApplicationNetworkErrorCodeChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaUint16 errorCode, OcaPropertyChangeType changeType)
			: base(sessionID, context, emitterONo, changeType)
		{
			m_errorCode = errorCode;
		}
	}

	public partial class OcaApplicationNetworkEventHandler : OcaRootEventHandler
	{
		/// <summary>
		/// One multicast delegate per property; each is null until a handler is added and goes back
		/// to null when its last handler is removed.
		/// </summary>
		private EventHandler<OcaApplicationNetworkLabelChangedEventArgs> m_LabelChanged;
		private EventHandler<OcaApplicationNetworkOwnerChangedEventArgs> m_OwnerChanged;
		private EventHandler<OcaApplicationNetworkServiceIDChangedEventArgs> m_ServiceIDChanged;
		private EventHandler<OcaApplicationNetworkSystemInterfacesChangedEventArgs> m_SystemInterfacesChanged;
		private EventHandler<OcaApplicationNetworkStateChangedEventArgs> m_StateChanged;
		private EventHandler<OcaApplicationNetworkErrorCodeChangedEventArgs> m_ErrorCodeChanged;

		/// <summary>
		/// Fills in the global OcfHostInterface.Instance and DirectorInstance.Director and forwards
		/// to the overload that takes them as arguments.
		/// </summary>
		[global::System.Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaApplicationNetworkEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
			: this(global::Oca.HostInterface.Interfaces.OcfHostInterface.Instance,
			      global::Oca.Ocf.Interfaces.DirectorInstance.Director,
			      objectNumber,
			      lockable,
			      role)
		{
		}

		/// <summary>
		/// Protected and parameterless for derived handlers; it sets no fields, so every event
		/// starts with no subscribers.
		/// </summary>
		protected OcaApplicationNetworkEventHandler()
		{
		}

		/// <summary>
		/// Both accessors are Synchronized, so they lock on this instance and two threads
		/// subscribing at once cannot overwrite each other's Combine result.
		/// </summary>
		public event EventHandler<OcaApplicationNetworkLabelChangedEventArgs> LabelChanged
		{
			// Delegate.Combine with a null value returns the current list unchanged; adding the
			// same handler twice makes it run twice per raise.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_LabelChanged = (EventHandler<OcaApplicationNetworkLabelChangedEventArgs>)global::System.Delegate.Combine(m_LabelChanged, value); global::System.GC.KeepAlive(this); }
			// Delegate.Remove takes out the last occurrence of the handler and leaves the list as
			// it was if the handler is absent.
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_LabelChanged = (EventHandler<OcaApplicationNetworkLabelChangedEventArgs>)global::System.Delegate.Remove(m_LabelChanged, value); global::System.GC.KeepAlive(this); }
		}
		/// <summary>
		/// Reads the field once into a local, so a removal on another thread between the null check
		/// and the call cannot cause a NullReferenceException. This method takes no lock, so a
		/// handler removed during the call may still run.
		/// </summary>
		protected void raise_LabelChanged(object value0, OcaApplicationNetworkLabelChangedEventArgs value1)
		{
			EventHandler<OcaApplicationNetworkLabelChangedEventArgs> _event = m_LabelChanged;
			if (null != _event)
				_event(value0, value1);
		}
		/// <summary>
		/// Same locking and Combine or Remove behaviour as LabelChanged.
		/// </summary>
		public event EventHandler<OcaApplicationNetworkOwnerChangedEventArgs> OwnerChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_OwnerChanged = (EventHandler<OcaApplicationNetworkOwnerChangedEventArgs>)global::System.Delegate.Combine(m_OwnerChanged, value); global::System.GC.KeepAlive(this); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_OwnerChanged = (EventHandler<OcaApplicationNetworkOwnerChangedEventArgs>)global::System.Delegate.Remove(m_OwnerChanged, value); global::System.GC.KeepAlive(this); }
		}
		/// <summary>
		/// Same single read of the field as raise_LabelChanged; value0 is passed as the sender and
		/// value1 as the arguments, both unchecked.
		/// </summary>
		protected void raise_OwnerChanged(object value0, OcaApplicationNetworkOwnerChangedEventArgs value1)
		{
			EventHandler<OcaApplicationNetworkOwnerChangedEventArgs> _event = m_OwnerChanged;
			if (null != _event)
				_event(value0, value1);
		}
		/// <summary>
		/// Same locking pattern as LabelChanged; subscribers receive the new value through the Name
		/// property.
		/// </summary>
		public event EventHandler<OcaApplicationNetworkServiceIDChangedEventArgs> ServiceIDChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_ServiceIDChanged = (EventHandler<OcaApplicationNetworkServiceIDChangedEventArgs>)global::System.Delegate.Combine(m_ServiceIDChanged, value); global::System.GC.KeepAlive(this); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_ServiceIDChanged = (EventHandler<OcaApplicationNetworkServiceIDChangedEventArgs>)global::System.Delegate.Remove(m_ServiceIDChanged, value); global::System.GC.KeepAlive(this); }
		}
		protected void raise_ServiceIDChanged(object value0, OcaApplicationNetworkServiceIDChangedEventArgs value1)
		{
			EventHandler<OcaApplicationNetworkServiceIDChangedEventArgs> _event = m_ServiceIDChanged;
			if (null != _event)
				_event(value0, value1);
		}
		/// <summary>
		/// Same locking pattern; the arguments carry the read-only collection of system interface
		/// descriptors.
		/// </summary>
		public event EventHandler<OcaApplicationNetworkSystemInterfacesChangedEventArgs> SystemInterfacesChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_SystemInterfacesChanged = (EventHandler<OcaApplicationNetworkSystemInterfacesChangedEventArgs>)global::System.Delegate.Combine(m_SystemInterfacesChanged, value); global::System.GC.KeepAlive(this); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_SystemInterfacesChanged = (EventHandler<OcaApplicationNetworkSystemInterfacesChangedEventArgs>)global::System.Delegate.Remove(m_SystemInterfacesChanged, value); global::System.GC.KeepAlive(this); }
		}
		protected void raise_SystemInterfacesChanged(object value0, OcaApplicationNetworkSystemInterfacesChangedEventArgs value1)
		{
			EventHandler<OcaApplicationNetworkSystemInterfacesChangedEventArgs> _event = m_SystemInterfacesChanged;
			if (null != _event)
				_event(value0, value1);
		}
		/// <summary>
		/// Same locking pattern; the arguments carry the new network state.
		/// </summary>
		public event EventHandler<OcaApplicationNetworkStateChangedEventArgs> StateChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_StateChanged = (EventHandler<OcaApplicationNetworkStateChangedEventArgs>)global::System.Delegate.Combine(m_StateChanged, value); global::System.GC.KeepAlive(this); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_StateChanged = (EventHandler<OcaApplicationNetworkStateChangedEventArgs>)global::System.Delegate.Remove(m_StateChanged, value); global::System.GC.KeepAlive(this); }
		}
		protected void raise_StateChanged(object value0, OcaApplicationNetworkStateChangedEventArgs value1)
		{
			EventHandler<OcaApplicationNetworkStateChangedEventArgs> _event = m_StateChanged;
			if (null != _event)
				_event(value0, value1);
		}
		/// <summary>
		/// Same locking pattern; the arguments carry the new error code.
		/// </summary>
		public event EventHandler<OcaApplicationNetworkErrorCodeChangedEventArgs> ErrorCodeChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_ErrorCodeChanged = (EventHandler<OcaApplicationNetworkErrorCodeChangedEventArgs>)global::System.Delegate.Combine(m_ErrorCodeChanged, value); global::System.GC.KeepAlive(this); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_ErrorCodeChanged = (EventHandler<OcaApplicationNetworkErrorCodeChangedEventArgs>)global::System.Delegate.Remove(m_ErrorCodeChanged, value); global::System.GC.KeepAlive(this); }
		}
		/// <summary>
		/// Invokes every subscriber in order on the calling thread; an exception from one handler
		/// stops the rest from running.
		/// </summary>
		protected void raise_ErrorCodeChanged(object value0, OcaApplicationNetworkErrorCodeChangedEventArgs value1)
		{
			EventHandler<OcaApplicationNetworkErrorCodeChangedEventArgs> _event = m_ErrorCodeChanged;
			if (null != _event)
				_event(value0, value1);
		}

        /// <summary>
        /// Takes the raw forms: a 16-bit session number, pointers to the context blob and the
        /// label, and a 32-bit emitter number. Nothing is converted or checked here; all five go
        /// straight to OnLabelChanged.
        /// </summary>
        internal unsafe void InternalOnLabelChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::OcaString* label, global::OcaPropertyChangeType changeType)
        {
			OnLabelChanged(sessionID, context, emitterONo, label, changeType);
        }

        /// <summary>
        /// The owner arrives as a plain 32-bit object number rather than a pointer.
        /// </summary>
        internal unsafe void InternalOnOwnerChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, System.UInt32 owner, global::OcaPropertyChangeType changeType)
        {
			OnOwnerChanged(sessionID, context, emitterONo, owner, changeType);
        }

        /// <summary>
        /// The service ID arrives as a pointer to the native value.
        /// </summary>
        internal unsafe void InternalOnServiceIDChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::OcaApplicationNetworkServiceID* name, global::OcaPropertyChangeType changeType)
        {
			OnServiceIDChanged(sessionID, context, emitterONo, name, changeType);
        }

        /// <summary>
        /// The system interfaces arrive as a pointer to a native descriptor list.
        /// </summary>
        internal unsafe void InternalOnSystemInterfacesChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::OcaApplicationNetworkProxyOcaNetworkSystemInterfaceDescriptorList* systemInterfaces, global::OcaPropertyChangeType changeType)
        {
			OnSystemInterfacesChanged(sessionID, context, emitterONo, systemInterfaces, changeType);
        }

        /// <summary>
        /// The state is passed by value as the native enum.
        /// </summary>
        internal unsafe void InternalOnStateChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::OcaApplicationNetworkState state, global::OcaPropertyChangeType changeType)
        {
			OnStateChanged(sessionID, context, emitterONo, state, changeType);
        }

        /// <summary>
        /// The error code arrives as a plain 16-bit number.
        /// </summary>
        internal unsafe void InternalOnErrorCodeChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, System.UInt16 errorCode, global::OcaPropertyChangeType changeType)
        {
			OnErrorCodeChanged(sessionID, context, emitterONo, errorCode, changeType);
        }
	}
}

/*
 * Exposes six property-change events for a stream connector, along with the hooks through which
 * native callbacks reach them. Each event keeps its subscribers in a private multicast delegate
 * field. Its add and remove accessors are marked Synchronized, so for this instance they lock on
 * the object itself and run one at a time. Each raise_ method invokes one field's handlers. Each
 * Internal method passes a native notification's session ID, context pointer, emitter object
 * number, new value and change type unchanged to the On method for the same property. The public
 * constructor is obsolete and chains to one that takes a host interface and director.
 */
using System;
using System.Runtime.CompilerServices;
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;
	public partial class OcaStreamConnectorEventHandler : OcaAgentEventHandler
	{
		/// <summary>
		/// Holds the subscribers of OwnerNetworkChanged and is null while none are attached; the
		/// five fields below do the same for their own events.
		/// </summary>
		private EventHandler<OcaStreamConnectorOwnerNetworkChangedEventArgs> m_ownerNetworkChanged;
		private EventHandler<OcaStreamConnectorIDAdvertisedChangedEventArgs> m_idAdvertisedChanged;
		private EventHandler<OcaStreamConnectorSourceOrSinkChangedEventArgs> m_sourceOrSinkChanged;
		private EventHandler<OcaStreamConnectorStreamsChangedEventArgs> m_streamsChanged;
		private EventHandler<OcaStreamConnectorPinsChangedEventArgs> m_pinsChanged;
		private EventHandler<OcaStreamConnectorStatusChangedEventArgs> m_statusChanged;
		public event EventHandler<OcaStreamConnectorOwnerNetworkChangedEventArgs> OwnerNetworkChanged
		{
			// Synchronized on an instance accessor locks on this object, so concurrent add and
			// remove calls cannot lose a handler while the delegate is being recombined.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_ownerNetworkChanged += value;
				// Keeps this instance reachable until the delegate field has been updated.
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_ownerNetworkChanged -= value;
				GC.KeepAlive(this);
			}
		}
		protected void raise_OwnerNetworkChanged(Object value0, OcaStreamConnectorOwnerNetworkChangedEventArgs value1)
		{
			// Copying the field first means the null check and the call see the same invocation
			// list, even if another thread removes the last handler in between. Handlers run in
			// subscription order on the caller's thread, and an exception from one skips the rest
			// and reaches the caller.
			var tmp = m_ownerNetworkChanged;
			if (null != tmp)
				tmp(value0, value1);
		}
		public event EventHandler<OcaStreamConnectorIDAdvertisedChangedEventArgs> IDAdvertisedChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_idAdvertisedChanged += value;
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_idAdvertisedChanged -= value;
				GC.KeepAlive(this);
			}
		}
		protected void raise_IDAdvertisedChanged(Object value0, OcaStreamConnectorIDAdvertisedChangedEventArgs value1)
		{
			var tmp = m_idAdvertisedChanged;
			if (null != tmp)
				tmp(value0, value1);
		}
		public event EventHandler<OcaStreamConnectorSourceOrSinkChangedEventArgs> SourceOrSinkChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_sourceOrSinkChanged += value;
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_sourceOrSinkChanged -= value;
				GC.KeepAlive(this);
			}
		}
		protected void raise_SourceOrSinkChanged(Object value0, OcaStreamConnectorSourceOrSinkChangedEventArgs value1)
		{
			var tmp = m_sourceOrSinkChanged;
			if (null != tmp)
				tmp(value0, value1);
		}
		public event EventHandler<OcaStreamConnectorStreamsChangedEventArgs> StreamsChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_streamsChanged += value;
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_streamsChanged -= value;
				GC.KeepAlive(this);
			}
		}
		protected void raise_StreamsChanged(Object value0, OcaStreamConnectorStreamsChangedEventArgs value1)
		{
			var tmp = m_streamsChanged;
			if (null != tmp)
				tmp(value0, value1);
		}
		public event EventHandler<OcaStreamConnectorPinsChangedEventArgs> PinsChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_pinsChanged += value;
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_pinsChanged -= value;
				GC.KeepAlive(this);
			}
		}
		protected void raise_PinsChanged(Object value0, OcaStreamConnectorPinsChangedEventArgs value1)
		{
			var tmp = m_pinsChanged;
			if (null != tmp)
				tmp(value0, value1);
		}
		public event EventHandler<OcaStreamConnectorStatusChangedEventArgs> StatusChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_statusChanged += value;
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_statusChanged -= value;
				GC.KeepAlive(this);
			}
		}
		protected void raise_StatusChanged(Object value0, OcaStreamConnectorStatusChangedEventArgs value1)
		{
			var tmp = m_statusChanged;
			if (null != tmp)
				tmp(value0, value1);
		}
		/// <summary>
		/// Protected and parameterless, so only derived types can create an instance this way,
		/// without the chained constructor.
		/// </summary>
		protected OcaStreamConnectorEventHandler()
		{
		}
		/// <summary>
		/// Takes raw native types, which is why it is internal and unsafe; all five arguments are
		/// forwarded as is, and the five methods below follow the same pattern for their own
		/// property.
		/// </summary>
		internal unsafe void InternalOnOwnerNetworkChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, UInt32 ownerNetwork, OcaPropertyChangeType changeType)
		{
			OnOwnerNetworkChanged(sessionID, context, emitterONo, ownerNetwork, changeType);
		}
		internal unsafe void InternalOnIDAdvertisedChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, Oca.Occ.DataTypes.Network.Media.OcaStreamConnectorID.__Internal* idAdvertised, OcaPropertyChangeType changeType)
		{
			OnIDAdvertisedChanged(sessionID, context, emitterONo, idAdvertised, changeType);
		}
		internal unsafe void InternalOnSourceOrSinkChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, OcaNetworkMediaSourceOrSink sourceOrSink, OcaPropertyChangeType changeType)
		{
			OnSourceOrSinkChanged(sessionID, context, emitterONo, sourceOrSink, changeType);
		}
		internal unsafe void InternalOnStreamsChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaStreamConnectorProxyOcaStreamList* streams, OcaPropertyChangeType changeType)
		{
			OnStreamsChanged(sessionID, context, emitterONo, streams, changeType);
		}
		internal unsafe void InternalOnPinsChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaStreamConnectorProxyOcaStreamConnectorPinIndex_OcaONoMap* pins, OcaPropertyChangeType changeType)
		{
			OnPinsChanged(sessionID, context, emitterONo, pins, changeType);
		}
		internal unsafe void InternalOnStatusChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, OcaStreamConnectorStatus status, OcaPropertyChangeType changeType)
		{
			OnStatusChanged(sessionID, context, emitterONo, status, changeType);
		}
		/// <summary>
		/// Obsolete; it fills in the static OcfHostInterface.Instance and DirectorInstance.Director
		/// and then chains on, so both must be usable when it runs.
		/// </summary>
		[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaStreamConnectorEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) : this(HostInterface.Interfaces.OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
		{
		}
	}

}

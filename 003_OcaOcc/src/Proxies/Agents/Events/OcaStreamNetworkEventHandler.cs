/*
 * Exposes the property-change notifications of a stream network agent as seven .NET events, each
 * paired with a protected raise_ method that fires it. The InternalOn... methods are entry points
 * for native callers. Each one takes a session ID, a context blob pointer, an emitter object
 * number, a native payload and a change type, and hands all five unchanged to the matching On...
 * method of this partial class. These methods do no conversion themselves. The obsolete public
 * constructor fills in the static host interface and director instances and chains to a fuller
 * constructor.
 */
using System;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    using Oca.Ocf.Interfaces;
    public partial class OcaStreamNetworkEventHandler : OcaAgentEventHandler
    {

		
		public event EventHandler<OcaStreamNetworkIDAdvertisedChangedEventArgs> IDAdvertisedChanged;

		/// <summary>
		/// Copies the delegate into a local before the null test, so a handler removed on another
		/// thread between the test and the call cannot cause a null invocation. With no subscribers
		/// nothing happens. value0 becomes the sender and value1 the event data.
		/// </summary>
		protected void raise_IDAdvertisedChanged(object value0, OcaStreamNetworkIDAdvertisedChangedEventArgs value1)
		{
			EventHandler<OcaStreamNetworkIDAdvertisedChangedEventArgs> handler = IDAdvertisedChanged;
			if (null != handler)
			{
				handler(value0, value1);
			}
		}

		public event EventHandler<OcaStreamNetworkSystemInterfacesChangedEventArgs> SystemInterfacesChanged;

		/// <summary>
		/// Same local-copy null guard as raise_IDAdvertisedChanged.
		/// </summary>
		protected void raise_SystemInterfacesChanged(object value0, OcaStreamNetworkSystemInterfacesChangedEventArgs value1)
		{
			EventHandler<OcaStreamNetworkSystemInterfacesChangedEventArgs> handler = SystemInterfacesChanged;
			if (null != handler)
			{
				handler(value0, value1);
			}
		}

		public event EventHandler<OcaStreamNetworkStreamConnectorsSourceChangedEventArgs> StreamConnectorsSourceChanged;

		/// <summary>
		/// Same guard pattern; this one fires for the source-side stream connector list, and the
		/// next fires for the sink side.
		/// </summary>
		protected void raise_StreamConnectorsSourceChanged(object value0, OcaStreamNetworkStreamConnectorsSourceChangedEventArgs value1)
		{
			EventHandler<OcaStreamNetworkStreamConnectorsSourceChangedEventArgs> handler = StreamConnectorsSourceChanged;
			if (null != handler)
			{
				handler(value0, value1);
			}
		}

		public event EventHandler<OcaStreamNetworkStreamConnectorsSinkChangedEventArgs> StreamConnectorsSinkChanged;

		protected void raise_StreamConnectorsSinkChanged(object value0, OcaStreamNetworkStreamConnectorsSinkChangedEventArgs value1)
		{
			EventHandler<OcaStreamNetworkStreamConnectorsSinkChangedEventArgs> handler = StreamConnectorsSinkChanged;
			if (null != handler)
			{
				handler(value0, value1);
			}
		}

		public event EventHandler<OcaStreamNetworkSignalChannelsSourceChangedEventArgs> SignalChannelsSourceChanged;

		protected void raise_SignalChannelsSourceChanged(object value0, OcaStreamNetworkSignalChannelsSourceChangedEventArgs value1)
		{
			EventHandler<OcaStreamNetworkSignalChannelsSourceChangedEventArgs> handler = SignalChannelsSourceChanged;
			if (null != handler)
			{
				handler(value0, value1);
			}
		}

		public event EventHandler<OcaStreamNetworkSignalChannelsSinkChangedEventArgs> SignalChannelsSinkChanged;

		protected void raise_SignalChannelsSinkChanged(object value0, OcaStreamNetworkSignalChannelsSinkChangedEventArgs value1)
		{
			EventHandler<OcaStreamNetworkSignalChannelsSinkChangedEventArgs> handler = SignalChannelsSinkChanged;
			if (null != handler)
			{
				handler(value0, value1);
			}
		}

		public event EventHandler<OcaStreamNetworkStatisticsChangedEventArgs> StatisticsChanged;

		/// <summary>
		/// Same guard pattern, for the statistics event.
		/// </summary>
		protected void raise_StatisticsChanged(object value0, OcaStreamNetworkStatisticsChangedEventArgs value1)
		{
			EventHandler<OcaStreamNetworkStatisticsChangedEventArgs> handler = StatisticsChanged;
			if (null != handler)
			{
				handler(value0, value1);
			}
		}


		/// <summary>
		/// Protected parameterless constructor that subclasses such as
		/// OcaStreamNetworkIxlatoEventHandler chain to through base().
		/// </summary>
		protected OcaStreamNetworkEventHandler() : base()
		{
		}


		/// <summary>
		/// Takes OcfHostInterface.Instance and DirectorInstance.Director from their static members
		/// and forwards objectNumber, lockable and role to the fuller constructor.
		/// </summary>
		[System.Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaStreamNetworkEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) : this(HostInterface.Interfaces.OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
		{
		}


		/// <summary>
		/// The pointers are passed straight through, so OnIDAdvertisedChanged reads the same native
		/// memory the caller supplied.
		/// </summary>
		internal unsafe void InternalOnIDAdvertisedChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkNodeID* idAdvertised, global::OcaPropertyChangeType changeType)
		{
			OnIDAdvertisedChanged(sessionID, context, emitterONo, idAdvertised, changeType);
		}


		/// <summary>
		/// Like InternalOnIDAdvertisedChanged, except that the payload is a native system interface
		/// ID list pointer.
		/// </summary>
		internal unsafe void InternalOnSystemInterfacesChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaStreamNetworkProxyOcaNetworkSystemInterfaceIDList* interfaces, global::OcaPropertyChangeType changeType)
		{
			OnSystemInterfacesChanged(sessionID, context, emitterONo, interfaces, changeType);
		}


		/// <summary>
		/// The four stream connector and signal channel forwarders share one native ONo list type.
		/// Only the On... method each one calls tells source from sink.
		/// </summary>
		internal unsafe void InternalOnStreamConnectorsSourceChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaStreamNetworkProxyOcaONoList* streamConnectors, global::OcaPropertyChangeType changeType)
		{
			OnStreamConnectorsSourceChanged(sessionID, context, emitterONo, streamConnectors, changeType);
		}


		internal unsafe void InternalOnStreamConnectorsSinkChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaStreamNetworkProxyOcaONoList* streamConnectors, global::OcaPropertyChangeType changeType)
		{
			OnStreamConnectorsSinkChanged(sessionID, context, emitterONo, streamConnectors, changeType);
		}


		internal unsafe void InternalOnSignalChannelsSourceChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaStreamNetworkProxyOcaONoList* signalChannels, global::OcaPropertyChangeType changeType)
		{
			OnSignalChannelsSourceChanged(sessionID, context, emitterONo, signalChannels, changeType);
		}


		internal unsafe void InternalOnSignalChannelsSinkChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaStreamNetworkProxyOcaONoList* signalChannels, global::OcaPropertyChangeType changeType)
		{
			OnSignalChannelsSinkChanged(sessionID, context, emitterONo, signalChannels, changeType);
		}


		/// <summary>
		/// Forwards the native network statistics pointer to OnStatisticsChanged together with the
		/// other four values.
		/// </summary>
		internal unsafe void InternalOnStatisticsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkStatistics* statistics, global::OcaPropertyChangeType changeType)
		{
			OnStatisticsChanged(sessionID, context, emitterONo, statistics, changeType);
		}
    }
}

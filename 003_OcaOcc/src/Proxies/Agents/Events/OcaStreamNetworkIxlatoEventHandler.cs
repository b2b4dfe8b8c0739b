/*
 * Adds latency notifications for the Ixlato variant of a stream network agent. An immutable
 * event-args class carries the new OcaTimeInterval. A handler subclass adds a LatencyChanged event
 * and a native entry point to the seven events it inherits from OcaStreamNetworkEventHandler.
 */
using System;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    using Oca.Ocf.Interfaces;
    public sealed class OcaStreamNetworkIxlatoLatencyChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
		
		OcaTimeInterval m_latency;
		public OcaTimeInterval Latency
		{
			get {
				return m_latency;
			}
		}


		/// <summary>
		/// Internal, so only this assembly creates these args. Session, context, emitter and change
		/// type go to the PropertyChangedEventArgs base, and only the latency is stored here.
		/// </summary>
		internal OcaStreamNetworkIxlatoLatencyChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaTimeInterval latency, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
		{
			m_latency = latency;
		}
    }

    public partial class OcaStreamNetworkIxlatoEventHandler : OcaStreamNetworkEventHandler
    {
		
		public event EventHandler<OcaStreamNetworkIxlatoLatencyChangedEventArgs> LatencyChanged;

		/// <summary>
		/// Same local-copy null guard as the inherited raise methods.
		/// </summary>
		protected void raise_LatencyChanged(object value0, OcaStreamNetworkIxlatoLatencyChangedEventArgs value1)
		{
			EventHandler<OcaStreamNetworkIxlatoLatencyChangedEventArgs> handler = LatencyChanged;
			if (null != handler)
			{
				handler(value0, value1);
			}
		}


		protected OcaStreamNetworkIxlatoEventHandler() : base()
		{
		}


		[System.Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaStreamNetworkIxlatoEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) : this(HostInterface.Interfaces.OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
		{
		}


		/// <summary>
		/// The native latency arrives as a plain float, not as an OcaTimeInterval, and is forwarded
		/// unchanged to OnLatencyChanged.
		/// </summary>
		internal unsafe void InternalOnLatencyChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float latency, global::OcaPropertyChangeType changeType)
		{
			OnLatencyChanged(sessionID, context, emitterONo, latency, changeType);
		}
    }
}

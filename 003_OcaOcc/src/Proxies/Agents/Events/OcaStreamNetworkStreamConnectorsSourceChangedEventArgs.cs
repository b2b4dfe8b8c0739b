/*
 * Event data for a change of a stream network's source stream connectors, carrying their object
 * numbers on top of the session, context, emitter and change type held by the base class.
 */
using System.Collections.ObjectModel;
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Network;
    using Oca.Occ.Proxies.Events;
	public sealed class OcaStreamNetworkStreamConnectorsSourceChangedEventArgs : PropertyChangedEventArgs
	{
		private ReadOnlyCollection<OcaONo> m_streamConnectors;
		public ReadOnlyCollection<OcaONo> StreamConnectors
		{
			get
			{
				return m_streamConnectors;
			}
		}
		/// <summary>
		/// Keeps the passed read-only collection as is, without copying it or rejecting null.
		/// </summary>
		internal OcaStreamNetworkStreamConnectorsSourceChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaONo> streamConnectors, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
		{
			m_streamConnectors = streamConnectors;
		}
	}
}

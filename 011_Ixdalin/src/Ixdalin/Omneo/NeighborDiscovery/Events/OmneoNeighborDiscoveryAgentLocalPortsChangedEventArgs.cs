
/*
 * Carries the changed local port list of a neighbor discovery agent in a property-changed event,
 * forwarding session, context, emitter and change type to the base class.
 */
namespace Ixdalin.Omneo.NeighborDiscovery.Events
{
	using Ixdalin.Omneo.DataTypes.NeighborDiscovery;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.Proxies.Events;
	using Oca.Occ.DataTypes.EventSubscription;

	public sealed class OmneoNeighborDiscoveryAgentLocalPortsChangedEventArgs : PropertyChangedEventArgs
	{
		private System.Collections.ObjectModel.ReadOnlyCollection<Ixdalin.Omneo.DataTypes.NeighborDiscovery.OmneoNeighborDiscoveryLocalPort> m_localPorts;

		public System.Collections.ObjectModel.ReadOnlyCollection<Ixdalin.Omneo.DataTypes.NeighborDiscovery.OmneoNeighborDiscoveryLocalPort> LocalPorts
		{
			get
			{
				return m_localPorts;
			}
		}

		internal OmneoNeighborDiscoveryAgentLocalPortsChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, System.Collections.ObjectModel.ReadOnlyCollection<Ixdalin.Omneo.DataTypes.NeighborDiscovery.OmneoNeighborDiscoveryLocalPort> localPorts, OcaPropertyChangeType changeType)
			:base(sessionID, context, emitterONo, changeType)
		{
			// The collection reference is stored as passed, with no copy or null check, so the
			// getter returns that same instance.
			m_localPorts = localPorts;
		}
	}
}


/*
 * Carries a neighbor-change record from a neighbor discovery agent in a property-changed event,
 * passing session, context, emitter and change type to the base class.
 */
namespace Ixdalin.Omneo.NeighborDiscovery.Events
{
	using Ixdalin.Omneo.DataTypes.NeighborDiscovery;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.Proxies.Events;
	using Oca.Occ.DataTypes.EventSubscription;

	public sealed class OmneoNeighborDiscoveryAgentNeighborsChangedEventArgs : PropertyChangedEventArgs
	{
		private Ixdalin.Omneo.DataTypes.NeighborDiscovery.OmneoNeighborsChangedEventData m_neighbors;

		public Ixdalin.Omneo.DataTypes.NeighborDiscovery.OmneoNeighborsChangedEventData Neighbors
		{
			get
			{
				return m_neighbors;
			}
		}

		internal OmneoNeighborDiscoveryAgentNeighborsChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, Ixdalin.Omneo.DataTypes.NeighborDiscovery.OmneoNeighborsChangedEventData neighbors, OcaPropertyChangeType changeType)
			:base(sessionID, context, emitterONo, changeType)
		{
			// Keeps the caller's wrapper itself, not a copy, so its native data stays readable
			// only while that wrapper is not released.
			m_neighbors = neighbors;
		}
	}
}

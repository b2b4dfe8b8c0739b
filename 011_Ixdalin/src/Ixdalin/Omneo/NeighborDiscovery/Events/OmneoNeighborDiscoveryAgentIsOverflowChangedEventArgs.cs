
/*
 * Carries the new overflow flag of a neighbor discovery agent in a property-changed event.
 * Session, context, emitter and change type go to the base class, while the flag is stored once
 * and exposed read-only.
 */
namespace Ixdalin.Omneo.NeighborDiscovery.Events
{
	using Ixdalin.Omneo.DataTypes.NeighborDiscovery;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.Proxies.Events;
	using Oca.Occ.DataTypes.EventSubscription;

	public sealed class OmneoNeighborDiscoveryAgentIsOverflowChangedEventArgs : PropertyChangedEventArgs
	{
		private OcaBoolean m_isOverflow;

		public OcaBoolean IsOverflow
		{
			get
			{
				return m_isOverflow;
			}
		}

		/// <summary>
		/// Internal, so only this assembly can create these arguments.
		/// </summary>
		internal OmneoNeighborDiscoveryAgentIsOverflowChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaBoolean isOverflow, OcaPropertyChangeType changeType)
			:base(sessionID, context, emitterONo, changeType)
		{
			m_isOverflow = isOverflow;
		}
	}
}

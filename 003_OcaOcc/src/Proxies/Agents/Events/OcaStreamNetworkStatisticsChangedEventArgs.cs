/*
 * Event data for a change of a stream network's statistics; the base class holds session, context,
 * emitter and change type, and this class adds the new statistics value.
 */
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Network;
    using Oca.Occ.Proxies.Events;
	public sealed class OcaStreamNetworkStatisticsChangedEventArgs : PropertyChangedEventArgs
	{
		private OcaNetworkStatistics m_statistics;
		public OcaNetworkStatistics Statistics
		{
			get
			{
				return m_statistics;
			}
		}
		/// <summary>
		/// Stores the value exactly as passed.
		/// </summary>
		internal OcaStreamNetworkStatisticsChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaNetworkStatistics statistics, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
		{
			m_statistics = statistics;
		}
	}
}

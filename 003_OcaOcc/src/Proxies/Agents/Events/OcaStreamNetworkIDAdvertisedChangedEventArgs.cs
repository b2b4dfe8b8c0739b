/*
 * Event data for a change of a stream network's advertised node ID, adding the new value to the
 * session, context, emitter and change type passed to the base class.
 */
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Network;
    using Oca.Occ.Proxies.Events;
	public sealed class OcaStreamNetworkIDAdvertisedChangedEventArgs : PropertyChangedEventArgs
	{
		private Oca.Occ.DataTypes.Network.OcaNetworkNodeID m_idAdvertised;
		public Oca.Occ.DataTypes.Network.OcaNetworkNodeID IDAdvertised
		{
			get
			{
				return m_idAdvertised;
			}
		}
		/// <summary>
		/// The ID is stored unchecked, so IDAdvertised can be null.
		/// </summary>
		internal OcaStreamNetworkIDAdvertisedChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, Oca.Occ.DataTypes.Network.OcaNetworkNodeID idAdvertised, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
		{
			m_idAdvertised = idAdvertised;
		}
	}
}

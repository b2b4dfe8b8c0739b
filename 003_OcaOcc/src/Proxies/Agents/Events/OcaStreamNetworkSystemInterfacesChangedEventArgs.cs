/*
 * Event data for a change of a stream network's system interfaces, adding the new list of
 * interface IDs to the session, context, emitter and change type kept by the base class.
 */
using System.Collections.ObjectModel;
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Network;
    using Oca.Occ.Proxies.Events;
	public sealed class OcaStreamNetworkSystemInterfacesChangedEventArgs : PropertyChangedEventArgs
	{
		private ReadOnlyCollection<OcaNetworkSystemInterfaceID> m_interfaces;
		public ReadOnlyCollection<OcaNetworkSystemInterfaceID> Interfaces
		{
			get
			{
				return m_interfaces;
			}
		}
		/// <summary>
		/// Stores the collection reference unchanged, with no copy or null check, so Interfaces
		/// returns exactly what was passed.
		/// </summary>
		internal OcaStreamNetworkSystemInterfacesChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaNetworkSystemInterfaceID> interfaces, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
		{
			m_interfaces = interfaces;
		}
	}
}

/*
 * Event data for a change of a stream network's source signal channels, adding the new list of
 * object numbers to the session, context, emitter and change type held by the base class.
 */
using System.Collections.ObjectModel;
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Network;
    using Oca.Occ.Proxies.Events;
	public sealed class OcaStreamNetworkSignalChannelsSourceChangedEventArgs : PropertyChangedEventArgs
	{
		private ReadOnlyCollection<OcaONo> m_signalChannels;
		public ReadOnlyCollection<OcaONo> SignalChannels
		{
			get
			{
				return m_signalChannels;
			}
		}
		/// <summary>
		/// Stores the collection reference unchanged and unchecked, so SignalChannels may return
		/// null.
		/// </summary>
		internal OcaStreamNetworkSignalChannelsSourceChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaONo> signalChannels, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
		{
			m_signalChannels = signalChannels;
		}
	}
}

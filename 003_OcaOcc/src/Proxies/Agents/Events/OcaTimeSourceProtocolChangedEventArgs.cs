
/*
 * Holds the event data for a time source protocol change: the new OcaTimeProtocol, with session
 * and emitter details passed to the base.
 */
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Clocking;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    public sealed class OcaTimeSourceProtocolChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
		
		OcaTimeProtocol m_protocol;
		public OcaTimeProtocol Protocol
		{
			get {
				return m_protocol;
			}
		}


		/// <summary>
		/// Internal constructor. The protocol is stored once and never changed.
		/// </summary>
		internal OcaTimeSourceProtocolChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaTimeProtocol protocol, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
		{
			m_protocol = protocol;
		}
    }
}

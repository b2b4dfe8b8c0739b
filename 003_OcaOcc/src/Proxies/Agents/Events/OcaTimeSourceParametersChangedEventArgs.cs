
/*
 * Holds the event data for a change in a time source's parameters, stored as an OcaSDPString. The
 * common change details live in the PropertyChangedEventArgs base.
 */
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network.MediaCoding;
    using Oca.Occ.Proxies.Events;
    public sealed class OcaTimeSourceParametersChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
		
		OcaSDPString m_parameters;
		public OcaSDPString Parameters
		{
			get {
				return m_parameters;
			}
		}


		/// <summary>
		/// Internal, so only this assembly creates these args.
		/// </summary>
		internal OcaTimeSourceParametersChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaSDPString parameters, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
		{
			m_parameters = parameters;
		}
    }
}

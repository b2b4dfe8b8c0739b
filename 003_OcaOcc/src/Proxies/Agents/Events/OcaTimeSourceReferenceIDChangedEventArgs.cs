
/*
 * Holds the event data for a change of a time source's reference ID, which is carried as an
 * OcaString. The other change details go to the base class.
 */
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    public sealed class OcaTimeSourceReferenceIDChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
		
		OcaString m_referenceID;
		public OcaString ReferenceID
		{
			get {
				return m_referenceID;
			}
		}


		/// <summary>
		/// Internal, so only this assembly builds these args.
		/// </summary>
		internal OcaTimeSourceReferenceIDChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaString referenceID, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
		{
			m_referenceID = referenceID;
		}
    }
}

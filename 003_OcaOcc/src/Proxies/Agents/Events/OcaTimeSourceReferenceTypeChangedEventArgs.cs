
/*
 * Holds the event data for a time source reference type change: the new OcaTimeReferenceType,
 * alongside the base class's session, context, emitter and change type.
 */
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Clocking;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    public sealed class OcaTimeSourceReferenceTypeChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
		
		OcaTimeReferenceType m_referenceType;
		public OcaTimeReferenceType ReferenceType
		{
			get {
				return m_referenceType;
			}
		}


		/// <summary>
		/// Internal constructor. The reference type is set here and then exposed read-only.
		/// </summary>
		internal OcaTimeSourceReferenceTypeChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaTimeReferenceType referenceType, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
		{
			m_referenceType = referenceType;
		}
    }
}

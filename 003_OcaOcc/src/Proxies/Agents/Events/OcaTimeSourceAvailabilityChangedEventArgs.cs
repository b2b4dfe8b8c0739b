
/*
 * Holds the event data for a time source availability change: the new OcaTimeSourceAvailability,
 * plus the session, context, emitter and change type kept by the PropertyChangedEventArgs base.
 */
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Clocking;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    public sealed class OcaTimeSourceAvailabilityChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
		
		/// <summary>
		/// Set once in the constructor and readable only through Availability.
		/// </summary>
		OcaTimeSourceAvailability m_availability;
		public OcaTimeSourceAvailability Availability
		{
			get {
				return m_availability;
			}
		}


		internal OcaTimeSourceAvailabilityChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaTimeSourceAvailability availability, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
		{
			m_availability = availability;
		}
    }
}

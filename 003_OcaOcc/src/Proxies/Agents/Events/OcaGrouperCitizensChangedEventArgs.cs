/*
 * Carries a change of a grouper's citizen list, on top of the usual session, context, emitter and
 * change type held by the base.
 */
using System.Collections.ObjectModel;

#region Generated Code

namespace Oca.Occ.Proxies.Agents.Events
{
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Agent;
	using Oca.Occ.DataTypes.EventSubscription;
	using Oca.Occ.DataTypes.Framework;

	public sealed class OcaGrouperCitizensChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
		private ReadOnlyCollection<OcaGrouperCitizen> m_citizens;
		public ReadOnlyCollection<OcaGrouperCitizen> Citizens
		{
			get { return this.m_citizens; }
		}

		internal OcaGrouperCitizensChangedEventArgs(OcaSessionID sessionID, OcaBlob context, 
 OcaONo emitterONo, ReadOnlyCollection<OcaGrouperCitizen> citizens, OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
			// The collection is stored by reference with no null check or copy, and a
			// ReadOnlyCollection still reflects later edits to the list it wraps.
			this.m_citizens = citizens;
		}
    }
}

#endregion

/*
 * Carries a change of a grouper's group list; session, context, emitter and change type live in
 * the PropertyChangedEventArgs base.
 */
using System.Collections.ObjectModel;

#region Generated Code

namespace Oca.Occ.Proxies.Agents.Events
{
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Agent;
	using Oca.Occ.DataTypes.EventSubscription;
	using Oca.Occ.DataTypes.Framework;

	public sealed class OcaGrouperGroupsChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
		private ReadOnlyCollection<OcaGrouperGroup> m_groups;
		public ReadOnlyCollection<OcaGrouperGroup> Groups
		{
			get { return this.m_groups; }
		}

		internal OcaGrouperGroupsChangedEventArgs(OcaSessionID sessionID, OcaBlob context, 
 OcaONo emitterONo, ReadOnlyCollection<OcaGrouperGroup> groups, OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
			// Kept by reference without a null check, so Groups returns exactly the collection
			// passed in.
			this.m_groups = groups;
		}
    }
}

#endregion

/*
 * Carries one agent owner change. The base keeps session, context, emitter and change type, and
 * Owner returns the new owner's object number exactly as passed to the internal constructor.
 */
#region Generated Code

namespace Oca.Occ.Proxies.Agents.Events
{
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.EventSubscription;
	using Oca.Occ.DataTypes.Framework;

	public sealed class OcaAgentOwnerChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
		private OcaONo m_owner;
		public OcaONo Owner
		{
			get { return this.m_owner; }
		}

		internal OcaAgentOwnerChangedEventArgs(OcaSessionID sessionID, OcaBlob context, 
 OcaONo emitterONo, OcaONo owner, OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
			this.m_owner = owner;
		}
    }
}

#endregion

/*
 * Describes a grouper status change for one citizen in one group. It derives straight from
 * OcaEventArgs, so its ChangeType is a grouper status change type rather than a property change
 * type.
 */
#region Generated Code

namespace Oca.Occ.Proxies.Agents.Events
{
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.EventSubscription;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.DataTypes.Agent;

	public sealed class OcaGrouperStatusChangeEventArgs : Oca.Occ.Proxies.Events.OcaEventArgs
    {
		private OcaUint16 m_groupIndex;

		public OcaUint16 GroupIndex
		{
			get { return this.m_groupIndex; }
		}

		private OcaUint16 m_citizenIndex;

		public OcaUint16 CitizenIndex
		{
			get { return this.m_citizenIndex; }
		}

		private OcaGrouperStatusChangeType m_changeType;

		public OcaGrouperStatusChangeType ChangeType
		{
			get { return this.m_changeType; }
		}

		/// <summary>
		/// Only session, context and emitter go to the base; both indices and the change type are
		/// stored here as passed, without range checks.
		/// </summary>
		internal OcaGrouperStatusChangeEventArgs(OcaSessionID sessionID, OcaBlob context, 
 OcaONo emitterONo, OcaUint16 groupIndex, OcaUint16 citizenIndex, OcaGrouperStatusChangeType changeType) :
            base(sessionID, context, emitterONo)
        {
			this.m_groupIndex = groupIndex;
			this.m_citizenIndex = citizenIndex;
			this.m_changeType = changeType;
		}
    }
}

#endregion

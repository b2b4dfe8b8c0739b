/*
 * Carries one agent label change. Session, context, emitter object number and change type go to
 * the PropertyChangedEventArgs base, and the new label is stored once and exposed read-only
 * through Label.
 */
#region Generated Code

namespace Oca.Occ.Proxies.Agents.Events
{
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.EventSubscription;
	using Oca.Occ.DataTypes.Framework;

	public sealed class OcaAgentLabelChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
		private OcaString m_label;
		public OcaString Label
		{
			get { return this.m_label; }
		}

		internal OcaAgentLabelChangedEventArgs(OcaSessionID sessionID, OcaBlob context, 
 OcaONo emitterONo, OcaString label, OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
			this.m_label = label;
		}
    }
}

#endregion


/*
 * Carries one polarity notification. The session ID, context blob, emitter object number and
 * change type are handed to the PropertyChangedEventArgs base, and the polarity state is stored
 * once and exposed read-only as State.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Ocf.Interfaces;
	public sealed class OcaPolarityStateChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
	{
		private Oca.Occ.DataTypes.Worker.OcaPolarityState m_state;

		public Oca.Occ.DataTypes.Worker.OcaPolarityState State { get { return m_state; } }

		internal OcaPolarityStateChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaPolarityState state,
			Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
			: base(sessionID, context, emitterONo, changeType)
		{
			this.m_state = state;
		}
	}
}

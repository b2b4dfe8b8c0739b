
/*
 * Carries one mute state notification. The session ID, context blob, emitter object number and
 * change type go to the PropertyChangedEventArgs base, and only the mute state is kept here, fixed
 * at construction and exposed read-only through State.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Ocf.Interfaces;
	/// <summary>
	/// Event for notification of mute state.
	/// </summary>
	/// <remarks>
	/// This is the AES70-2016 OcaMuteState.
	/// </remarks>
	public sealed class OcaMuteStateChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
	{
		private Oca.Occ.DataTypes.Worker.OcaMuteState m_state;

		public Oca.Occ.DataTypes.Worker.OcaMuteState State { get { return m_state; } }

		internal OcaMuteStateChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaMuteState state,
			Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
			: base(sessionID, context, emitterONo, changeType)
		{
			this.m_state = state;
		}
	}
}

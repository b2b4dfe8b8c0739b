
/*
 * Carries one pan/balance position notification, passing session ID, context blob, emitter object
 * number and change type to the base and keeping the position as an OcaFloat32 readable only
 * through Position.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;
	public sealed class OcaPanBalancePositionChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
	{
		private Oca.Occ.DataTypes.OcaFloat32 m_position;

		public Oca.Occ.DataTypes.OcaFloat32 Position { get { return m_position; } }

		internal OcaPanBalancePositionChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaFloat32 position,
			Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
			: base(sessionID, context, emitterONo, changeType)
		{
			this.m_position = position;
		}
	}
}


/*
 * Carries one midpoint gain notification. The session ID, context blob, emitter object number and
 * change type go to the PropertyChangedEventArgs base, while the gain is stored as an OcaDB set
 * once in the internal constructor and read through MidpointGain.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Ocf.Interfaces;
	public sealed class OcaPanBalanceMidpointGainChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
	{
		private Oca.Occ.DataTypes.Worker.OcaDB m_midpointGain;

		public Oca.Occ.DataTypes.Worker.OcaDB MidpointGain { get { return m_midpointGain; } }

		internal OcaPanBalanceMidpointGainChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaDB midpointGain,
			Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
			: base(sessionID, context, emitterONo, changeType)
		{
			this.m_midpointGain = midpointGain;
		}
	}
}

/*
 * Carries a change of a grouper's actuator-or-sensor flag. The PropertyChangedEventArgs base holds
 * session, context, emitter and change type, and ActuatorOrSensor returns the boolean given at
 * construction. The internal constructor keeps creation inside this assembly.
 */
#region Generated Code

namespace Oca.Occ.Proxies.Agents.Events
{
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.EventSubscription;
	using Oca.Occ.DataTypes.Framework;

	public sealed class OcaGrouperActuatorOrSensorChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
		private OcaBoolean m_actuatorOrSensor;
		public OcaBoolean ActuatorOrSensor
		{
			get { return this.m_actuatorOrSensor; }
		}

		internal OcaGrouperActuatorOrSensorChangedEventArgs(OcaSessionID sessionID, OcaBlob context, 
 OcaONo emitterONo, OcaBoolean actuatorOrSensor, OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
			this.m_actuatorOrSensor = actuatorOrSensor;
		}
    }
}

#endregion

/*
 * Adds the property change type to the session, context and emitter kept by OcaEventArgs. The
 * label, owner, actuator-or-sensor, citizens, enrollments and groups argument classes derive from
 * it, while the grouper status arguments do not.
 */
#region Generated Code

namespace Oca.Occ.Proxies.Events
{
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.EventSubscription;
	using Oca.Occ.DataTypes.Framework;

	public abstract class PropertyChangedEventArgs : OcaEventArgs
    {
		private OcaPropertyChangeType m_changeType;
		public OcaPropertyChangeType ChangeType
		{
			get { return this.m_changeType; }
		}

		protected PropertyChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo)
        {
			this.m_changeType = changeType;
		}
    }
}

#endregion

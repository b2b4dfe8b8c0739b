/*
 * Carries a change of a grouper's enrollment list, adding the enrollments to the session, context,
 * emitter and change type held by the base.
 */
using System.Collections.ObjectModel;

#region Generated Code

namespace Oca.Occ.Proxies.Agents.Events
{
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Agent;
	using Oca.Occ.DataTypes.EventSubscription;
	using Oca.Occ.DataTypes.Framework;

	public sealed class OcaGrouperEnrollmentsChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
    {
		private ReadOnlyCollection<OcaGrouperEnrollment> m_enrollments;
		public ReadOnlyCollection<OcaGrouperEnrollment> Enrollments
		{
			get { return this.m_enrollments; }
		}

		internal OcaGrouperEnrollmentsChangedEventArgs(OcaSessionID sessionID, OcaBlob context, 
 OcaONo emitterONo, ReadOnlyCollection<OcaGrouperEnrollment> enrollments, OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
			// Stored as given: null is not rejected, and no copy is taken of the wrapped list.
			this.m_enrollments = enrollments;
		}
    }
}

#endregion

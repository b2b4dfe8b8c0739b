
/*
 * Holds the managed OcaString sent to StringChanged subscribers, next to the common
 * property-change fields in the base class. Only code in this assembly can construct it, and the
 * string reference can't be replaced after construction.
 */
namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
	public sealed class OcaStringSensorStringChangedEventArgs : PropertyChangedEventArgs
	{
		Oca.Occ.DataTypes.OcaString m_stringData;
		public Oca.Occ.DataTypes.OcaString StringData { get { return m_stringData; } }
		internal OcaStringSensorStringChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, Oca.Occ.DataTypes.OcaString stringData, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
			: base(sessionID, context, emitterONo, changeType)
		{
			m_stringData = stringData;
		}
	}
}

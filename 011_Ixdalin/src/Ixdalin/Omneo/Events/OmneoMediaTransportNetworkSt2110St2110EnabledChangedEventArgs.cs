
/*
 * Event data for a change of the enabled flag. The base class holds the session, context, emitter
 * object number and change type, and this class adds the new OcaBoolean state.
 */
namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;

    public sealed class OmneoMediaTransportNetworkSt2110St2110EnabledChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaBoolean m_enabled;

        public OcaBoolean Enabled
        {
            get { return m_enabled; }
        }

        /// <summary>
        /// Internal, so only code in this assembly builds these. The flag is stored after the base
        /// has taken the four shared values.
        /// </summary>
        internal OmneoMediaTransportNetworkSt2110St2110EnabledChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaBoolean enabled, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_enabled = enabled;
        }
    }
}


/*
 * Event data for a changed prefix. The base class holds the session, context, emitter object
 * number and change type, and this class adds the new OcaUint32 prefix value.
 */
namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;

    public sealed class OmneoMediaTransportNetworkSt2110AddressPrefixChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaUint32 m_prefix;

        public OcaUint32 Prefix
        {
            get { return m_prefix; }
        }

        /// <summary>
        /// The constructor is internal, so subscribers can read Prefix but only code in this
        /// assembly can create these args.
        /// </summary>
        internal OmneoMediaTransportNetworkSt2110AddressPrefixChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaUint32 prefix, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_prefix = prefix;
        }
    }
}

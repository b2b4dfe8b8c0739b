
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network.Media;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// Generated. OCA.12 Network Ixlato event arguments for EncodingChanged
    /// </summary>
    public sealed class OcaNetworkIxlatoEncodingChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// New value for the Encoding property
        /// </summary>
        private OcaEncoding m_encoding;

        /// <summary>
        /// New value for the Encoding property
        /// </summary>
        public OcaEncoding Encoding
        {
            get
            {
                // This returns the encoding that was supplied at construction.
                return m_encoding;
            }
        }

        /// <summary>
        /// OcaNetworkIxlatoEncodingChangedEventArgs constructor
        /// </summary>
        /// <param name="sessionID">The sessionID</param>
        /// <param name="context">The event context</param>
        /// <param name="emitterONo">The source of the event</param>
        /// <param name="encoding">New value for the Encoding property</param>
        /// <param name="changeType">The type of change that occurred</param>
        internal OcaNetworkIxlatoEncodingChangedEventArgs(
            OcaSessionID sessionID,
            OcaBlob context,
            OcaONo emitterONo,
            OcaEncoding encoding,
            OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // Only this constructor writes the field, so the encoding is fixed for the life of the
            // object.
            m_encoding = encoding;
        }
    }
}

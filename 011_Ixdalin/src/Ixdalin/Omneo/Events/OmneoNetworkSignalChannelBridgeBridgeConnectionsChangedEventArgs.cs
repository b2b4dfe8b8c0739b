/*
** Version: 3.0.0.0
*/

using System;
using System.Collections.ObjectModel;

namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;

    /// <summary>
    /// The Omneo network signal channel http bridge proxy bridge connections changed event data. This event
    /// occurs when the bridge connections property changes on the specified object.
    /// </summary>
    public sealed class OmneoNetworkSignalChannelBridgeBridgeConnectionsChangedEventArgs : PropertyChangedEventArgs
    {
        #region Private data

        /// <summary>
        /// One entry for each bridge host currently connected; the read-only wrapper stops
        /// subscribers from changing it.
        /// </summary>
        private ReadOnlyCollection<OcaString> m_bridgeHosts;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the bridge hosts.
        /// </summary>
        public ReadOnlyCollection<OcaString> BridgeHosts
        {
            // Returns the stored collection as is; no copy is made here.
            get { return m_bridgeHosts; }
        }

        #endregion

        #region Internal constructors

        internal OmneoNetworkSignalChannelBridgeBridgeConnectionsChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaString> bridgeHosts, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
        {
            // Stored without a null check; changeType is passed on to the base class.
            m_bridgeHosts = bridgeHosts;
        }

        #endregion
    }
}

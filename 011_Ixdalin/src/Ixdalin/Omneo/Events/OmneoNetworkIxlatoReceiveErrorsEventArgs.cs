/*
** Version: 3.0.0.0
*/

using System;
using System.Collections.ObjectModel;

namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    using Ixdalin.Omneo.DataTypes;
    using Ixdalin.Omneo.DataTypes.Network;

    /// <summary>
    /// The Ixlato flow receive errors event data. This event occurs when a receive error has occurred on one
    /// or more local Ixlato receive flows.
    /// </summary>
    public sealed class OmneoNetworkIxlatoReceiveErrorsEventArgs : OcaEventArgs
    {
        #region Private data

        /// <summary>
        /// Holds object numbers of the receive flows that reported errors; the read-only wrapper
        /// stops subscribers from changing the list.
        /// </summary>
        private ReadOnlyCollection<OcaONo> m_receiveErrors;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the receive errors.
        /// </summary>
        public ReadOnlyCollection<OcaONo> ReceiveErrors
        {
            // May hold several object numbers when more than one flow fails in the same
            // notification.
            get { return m_receiveErrors; }
        }

        #endregion

        #region Internal constructors

        internal OmneoNetworkIxlatoReceiveErrorsEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaONo> receiveErrors) : base(sessionID, context, emitterONo)
        {
            // Kept as given with no null check; the wrapper is read-only, but changes to an
            // underlying list it wraps would still show through.
            m_receiveErrors = receiveErrors;
        }

        #endregion
    }
}

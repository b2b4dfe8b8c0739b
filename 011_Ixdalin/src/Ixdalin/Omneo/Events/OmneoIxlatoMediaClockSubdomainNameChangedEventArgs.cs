using System;

namespace Ixdalin.Omneo.Events
{
    using System.Runtime.CompilerServices;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;

    /// <summary>
    /// Represents the event data for the SubdomainNameChanged event
    /// </summary>
    /// <remarks>
    /// This class is used to pass event data to SubdomainNameChanged handlers for
    /// asynchronous notifications.
    /// </remarks>
    public sealed class OmneoIxlatoMediaClockSubdomainNameChangedEventArgs : PropertyChangedEventArgs
    {

        #region Fields
        /// <summary>
        /// Holds the reference given to the constructor, which is stored as is and never
        /// reassigned.
        /// </summary>
        private OcaString m_subdomainName;
        #endregion

        #region Properties

        /// <summary>
        /// Gets identifies the OMNEO device subdomain name.
        /// </summary>
        public OcaString SubdomainName { get { return m_subdomainName; } }
        #endregion

        /// <summary>
        /// Initializes a new instance of the OmneoIxlatoMediaClockSubdomainNameChangedEventArgs class.
        /// </summary>
        /// <param name="sessionID">Session identifier that uniquely identifies the connection to the OCA device.</param>
        /// <param name="context">The context.</param>
        /// <param name="emitterONo">Object number of the object that raised the event.</param>
        /// <param name="subdomainName">identifies the OMNEO device subdomain name</param>
        /// <param name="changeType">The type of the property change.</param>
        internal OmneoIxlatoMediaClockSubdomainNameChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaString subdomainName, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // The value is stored without a null check, so handlers must allow for a null
            // SubdomainName.
            m_subdomainName = subdomainName;
        }
        }
}

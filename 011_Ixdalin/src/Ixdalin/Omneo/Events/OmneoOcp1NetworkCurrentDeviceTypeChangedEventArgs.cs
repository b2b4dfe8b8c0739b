/*
** Version: 3.0.0.0
*/

using System;

namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    using Ixdalin.Omneo.DataTypes;

    /// <summary>
    /// The Omneo ocp1 network proxy current device type changed event data. This event occurs when the current
    /// device type property changes on the specified object.
    /// </summary>
    public sealed class OmneoOcp1NetworkCurrentDeviceTypeChangedEventArgs : PropertyChangedEventArgs
    {
        #region Private data

        /// <summary>
        /// The device type reported by the change notification; it is set once by the constructor.
        /// </summary>
        private OmneoDeviceType m_deviceType;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the current device type.
        /// </summary>
        public OmneoDeviceType DeviceType
        {
            // Returns the reported device type.
            get { return m_deviceType; }
        }

        #endregion

        #region Internal constructors

        internal OmneoOcp1NetworkCurrentDeviceTypeChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OmneoDeviceType deviceType, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
        {
            // Stored without a range check; changeType is passed on to the base class.
            m_deviceType = deviceType;
        }

        #endregion
    }
}

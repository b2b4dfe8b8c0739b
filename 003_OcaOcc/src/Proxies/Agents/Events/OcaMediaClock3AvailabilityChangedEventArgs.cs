namespace Oca.Occ.Proxies.Agents.Events
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::Oca.Occ.DataTypes;
    using global::Oca.Occ.DataTypes.Framework;
    using global::Oca.Occ.DataTypes.Clocking;
    using global::Oca.Occ.DataTypes.EventSubscription;
    using global::Oca.Occ.Proxies.Events;

    /// <summary>
    /// Contains the arguments for a <em>AvailabilityChanged</em> event.
    /// </summary>
    public sealed class OcaMediaClock3AvailabilityChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Gets the value of the new setting of the property <see cref='Availability' />
        /// as part of the event object.
        /// </summary>
        public OcaMediaClockAvailability Availability { get { return m_availability; } }

        /// <exclude />
        private OcaMediaClockAvailability m_availability;

        /// <exclude />
        internal OcaMediaClock3AvailabilityChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaMediaClockAvailability availability, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // Stores the new availability. The change type is kept by the PropertyChangedEventArgs
            // base.
            m_availability = availability;
        }
    }
}

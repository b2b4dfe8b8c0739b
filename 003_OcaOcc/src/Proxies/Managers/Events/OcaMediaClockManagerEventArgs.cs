/*
 * Defines three property-changed notifications a media clock manager raises: the clock types it
 * supports, its list of clocks, and a second clock list carried by
 * OcaMediaClockManagerClock3sChangedEventArgs. Each adds one read-only collection to the session,
 * context, emitter and change type held by PropertyChangedEventArgs. Each stores the collection as
 * given, with no null check. Only code in this assembly can construct these types.
 */
#pragma warning disable 67
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Managers.Events
{
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Sampling;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;

    public sealed class OcaMediaClockManagerClockSourceTypesSupportedChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Stored as passed; a null collection is returned as null by SupportedClockTypes.
        /// </summary>
        private ReadOnlyCollection<OcaMediaClockType> m_supportedClockTypes;
        
        public ReadOnlyCollection<OcaMediaClockType> SupportedClockTypes
        {
            get
            {
                return m_supportedClockTypes;
            }
        }
        
        internal OcaMediaClockManagerClockSourceTypesSupportedChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaMediaClockType> supportedClockTypes, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_supportedClockTypes = supportedClockTypes;
        }
    }

    public sealed class OcaMediaClockManagerClocksChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// The clocks are listed as OcaONo values, not as clock objects.
        /// </summary>
        private ReadOnlyCollection<OcaONo> m_clocks;
        
        public ReadOnlyCollection<OcaONo> Clocks
        {
            get
            {
                return m_clocks;
            }
        }
        
        internal OcaMediaClockManagerClocksChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaONo> clocks, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_clocks = clocks;
        }
    }

    /// <summary>
    /// Has the same shape as OcaMediaClockManagerClocksChangedEventArgs but is a separate sealed
    /// type. A handler written for one event's arguments cannot be attached to the other event.
    /// </summary>
    public sealed class OcaMediaClockManagerClock3sChangedEventArgs : PropertyChangedEventArgs
    {
        private ReadOnlyCollection<OcaONo> m_clocks;
        
        public ReadOnlyCollection<OcaONo> Clocks
        {
            get
            {
                return m_clocks;
            }
        }
        
        /// <summary>
        /// Like the other constructors here, it passes the shared fields to the base and stores the
        /// collection reference without a null check.
        /// </summary>
        internal OcaMediaClockManagerClock3sChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaONo> clocks, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_clocks = clocks;
        }
    }
}

/*
 * Carries the component version list from a firmware manager's property-changed notification. It
 * adds this list to the session, context, emitter and change type that the
 * PropertyChangedEventArgs base holds. The list is stored as given, with no null check, and
 * exposed read-only. Only code in this assembly can construct it, because the constructor is
 * internal.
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
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;

    public sealed class OcaFirmwareManagerComponentVersionsChangedEventArgs : PropertyChangedEventArgs
    {
        private ReadOnlyCollection<OcaVersion> m_componentVersions;
        
        public ReadOnlyCollection<OcaVersion> ComponentVersions
        {
            get
            {
                return m_componentVersions;
            }
        }
        
        internal OcaFirmwareManagerComponentVersionsChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaVersion> componentVersions, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // The reference is kept as passed, so a null collection comes back as null from
            // ComponentVersions.
            m_componentVersions = componentVersions;
        }
    }
}

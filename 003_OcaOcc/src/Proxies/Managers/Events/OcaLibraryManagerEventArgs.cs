/*
 * Defines the two property-changed notifications a library manager raises. One carries the full
 * list of library identifiers, the other the patch identifier that is now current. Each adds its
 * single payload to the session, context, emitter and change type held by
 * PropertyChangedEventArgs. Each stores the payload as given, without a null check, and exposes it
 * read-only. Only code in this assembly can construct them.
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
    using Oca.Occ.DataTypes.Library;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;

    public sealed class OcaLibraryManagerLibrariesChangedEventArgs : PropertyChangedEventArgs
    {
        private ReadOnlyCollection<OcaLibraryIdentifier> m_libraries;
        
        public ReadOnlyCollection<OcaLibraryIdentifier> Libraries
        {
            get
            {
                return m_libraries;
            }
        }
        
        internal OcaLibraryManagerLibrariesChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaLibraryIdentifier> libraries, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // The collection reference is stored as it is, so subscribers see exactly the list the
            // caller built.
            m_libraries = libraries;
        }
    }

    public sealed class OcaLibraryManagerCurrentPatchChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaLibVolIdentifier m_currentPatch;
        
        public OcaLibVolIdentifier CurrentPatch
        {
            get
            {
                return m_currentPatch;
            }
        }
        
        internal OcaLibraryManagerCurrentPatchChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaLibVolIdentifier currentPatch, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // A null identifier is accepted here and returned as null by CurrentPatch.
            m_currentPatch = currentPatch;
        }
    }
}

/*
 * Relays the library manager's native callbacks for its library list and current patch to
 * OcaEventRaise.Raise. Both new values arrive as native pointers and leave only as IntPtr
 * addresses alongside the context address.
 */
using System;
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
    partial class OcaLibraryManagerEventHandler
    {
        /// <summary>
        /// Forwards the five construction arguments to the base constructor unchanged.
        /// </summary>
        public OcaLibraryManagerEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The library identifier list is not walked here; its pointer is cast to IntPtr, so a null
        /// list reaches Raise as IntPtr.Zero.
        /// </summary>
        internal unsafe void OnLibrariesChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaLibraryManagerProxyOcaLibraryIdentifierList* libraries, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "LibrariesChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)libraries, changeType);

        /// <summary>
        /// The current patch arrives as an OcaLibVolIdentifier pointer and is forwarded as an
        /// address in the same way as the library list.
        /// </summary>
        internal unsafe void OnCurrentPatchChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaLibVolIdentifier* currentPatch, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "CurrentPatchChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)currentPatch, changeType);
    }
}

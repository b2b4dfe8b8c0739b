/*
 * Exposes LibrariesChanged and CurrentPatchChanged events on a library manager event handler and
 * accepts native notifications for them. The two internal entry points take raw native pointers
 * and hand them unchanged to OnLibrariesChanged and OnCurrentPatchChanged. Each raise_ method
 * invokes the handlers subscribed to its own event. Each event has its own backing delegate, but
 * every add and remove is synchronized on the same instance, so both events share one lock. The
 * obsolete public constructor supplies process-wide host and director objects.
 */
#pragma warning disable 67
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

    public partial class OcaLibraryManagerEventHandler : OcaManagerEventHandler
    {
        #region Events
        
        /// <summary>
        /// Backing delegates, one per event. Each is null while nobody is subscribed, so each raise
        /// method tests it before calling.
        /// </summary>
        private EventHandler<OcaLibraryManagerLibrariesChangedEventArgs> LibrariesChangedEvent;
        private EventHandler<OcaLibraryManagerCurrentPatchChangedEventArgs> CurrentPatchChangedEvent;
        
        public event EventHandler<OcaLibraryManagerLibrariesChangedEventArgs> LibrariesChanged
        {
            // The accessors of both events lock this same instance, so subscribing to one event
            // briefly blocks subscribing to the other.
            [MethodImpl (MethodImplOptions.Synchronized)]
            add
            {
                LibrariesChangedEvent = (EventHandler<OcaLibraryManagerLibrariesChangedEventArgs>)Delegate.Combine(LibrariesChangedEvent, value);
                
                // Keeps this handler reachable until the delegate field has been written.
                GC.KeepAlive(this);
            }
            
            [MethodImpl (MethodImplOptions.Synchronized)]
            remove
            {
                LibrariesChangedEvent = (EventHandler<OcaLibraryManagerLibrariesChangedEventArgs>)Delegate.Remove(LibrariesChangedEvent, value);
                
                GC.KeepAlive(this);
            }
        }
        
        protected void raise_LibrariesChanged(object value0, OcaLibraryManagerLibrariesChangedEventArgs value1)
        {
            // A single read into a local keeps the null check and the invocation on the same
            // delegate if another thread unsubscribes meanwhile.
            EventHandler<OcaLibraryManagerLibrariesChangedEventArgs> temp = LibrariesChangedEvent;
            if (temp != null)
            {
                // Handlers run on the calling thread in the order they were added. An exception
                // thrown by one stops the handlers after it.
                temp((object)value0, value1);
            }
        }
        
        public event EventHandler<OcaLibraryManagerCurrentPatchChangedEventArgs> CurrentPatchChanged
        {
            [MethodImpl (MethodImplOptions.Synchronized)]
            add
            {
                CurrentPatchChangedEvent = (EventHandler<OcaLibraryManagerCurrentPatchChangedEventArgs>)Delegate.Combine(CurrentPatchChangedEvent, value);
                
                GC.KeepAlive(this);
            }
            
            [MethodImpl (MethodImplOptions.Synchronized)]
            remove
            {
                CurrentPatchChangedEvent = (EventHandler<OcaLibraryManagerCurrentPatchChangedEventArgs>)Delegate.Remove(CurrentPatchChangedEvent, value);
                
                GC.KeepAlive(this);
            }
        }
        
        protected void raise_CurrentPatchChanged(object value0, OcaLibraryManagerCurrentPatchChangedEventArgs value1)
        {
            // Same single-read pattern as raise_LibrariesChanged, applied to the current-patch
            // delegate.
            EventHandler<OcaLibraryManagerCurrentPatchChangedEventArgs> temp = CurrentPatchChangedEvent;
            if (temp != null)
            {
                temp((object)value0, value1);
            }
        }

        #endregion

        /// <summary>
        /// For derived classes only; it sets nothing itself.
        /// </summary>
        protected OcaLibraryManagerEventHandler()
        {
        }
        
        /// <summary>
        /// Obsolete shortcut that fills in OcfHostInterface.Instance and DirectorInstance.Director
        /// and forwards to the fuller constructor.
        /// </summary>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaLibraryManagerEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
        {
        }
        
        #region Internal Methods
        /// <summary>
        /// Unsafe because it takes native pointers. The list pointer and the context pointer are
        /// not checked, so OnLibrariesChanged receives them exactly as given.
        /// </summary>
        internal unsafe void InternalOnLibrariesChanged (ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaLibraryManagerProxyOcaLibraryIdentifierList* libraries, global::OcaPropertyChangeType changeType)
        {
            OnLibrariesChanged(sessionID, context, emitterONo, libraries, changeType);
        }

        /// <summary>
        /// Same forwarding as InternalOnLibrariesChanged, here with a native OcaLibVolIdentifier
        /// pointer for the current patch.
        /// </summary>
        internal unsafe void InternalOnCurrentPatchChanged (ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaLibVolIdentifier* currentPatch, global::OcaPropertyChangeType changeType)
        {
            OnCurrentPatchChanged(sessionID, context, emitterONo, currentPatch, changeType);
        }
        #endregion
    }
}

// OcaTimeSourceEventHandler.cs

namespace Oca.Occ.Proxies.Agents.Events
{
    #region Namespace Dependencies

    using System;
    using OcaBoolean=Oca.Occ.DataTypes.OcaBoolean;
    using OcaONo=Oca.Occ.DataTypes.Framework.OcaONo;
    using OcaSessionID=Oca.Occ.DataTypes.Framework.OcaSessionID;
    using System.Runtime.CompilerServices;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;

    #endregion
    
    /// <summary>
    /// Class representing the OCA class OcaTimeSource.
    /// </summary>
    public partial class OcaTimeSourceEventHandler : Oca.Occ.Proxies.Agents.Events.OcaAgentEventHandler {
        #region event fields
        /// <summary>
        /// Each of these six fields holds the combined invocation list for one event below. A field
        /// is null while its event has no subscribers, and it is written only inside the
        /// synchronized add and remove accessors.
        /// </summary>
        private EventHandler<OcaTimeSourceAvailabilityChangedEventArgs> anox;
        private EventHandler<OcaTimeSourceProtocolChangedEventArgs> anoy;
        private EventHandler<OcaTimeSourceParametersChangedEventArgs> anoz;
        private EventHandler<OcaTimeSourceReferenceTypeChangedEventArgs> anpa;
        private EventHandler<OcaTimeSourceReferenceIDChangedEventArgs> anpb;
        private EventHandler<OcaTimeSourceSyncStatusChangedEventArgs> anpc;
        #endregion
        
        /// <summary>
        /// Initializes a new instance of the OcaTimeSourceEventHandler class.
        /// </summary>
        protected OcaTimeSourceEventHandler() { }

        /// <summary>
        /// Initializes a new instance of the Oca.Occ.Proxies.Agents.Events.OcaTimeSourceEventHandler class.
        /// </summary>
        /// <param name="objectNumber">The object number of the OCA object.</param>
        /// <param name="lockable">Whether the OCA object is lockable.</param>
        /// <param name="role">The role of the OCA object.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaTimeSourceEventHandler(
            OcaONo objectNumber, 
            OcaBoolean lockable, 
            Oca.Occ.DataTypes.OcaString role) : 
                this(
                    OcfHostInterface.Instance, 
                    DirectorInstance.Director, 
                    objectNumber, 
                    lockable, 
                    role) {}
            
        /// <summary>
        /// Occurs when <see cref="Oca.Occ.Proxies.Agents.OcaTimeSourceProxy.Availability"/> property has changed.
        /// </summary>
        public event EventHandler<OcaTimeSourceAvailabilityChangedEventArgs> AvailabilityChanged {
            // Synchronized on an instance accessor locks on this object for the whole call. Two
            // concurrent subscriptions therefore cannot both read the old list and have one of
            // them lost.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { 
                // Delegate.Combine returns a new list with value appended, so handlers run in
                // subscription order. Subscribing the same handler twice makes it run twice, and a
                // null value leaves the list unchanged.
                anox = (EventHandler<OcaTimeSourceAvailabilityChangedEventArgs>)Delegate.Combine(anox, value);
                // GC.KeepAlive keeps this instance reachable until the new list has been stored.
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { 
                // Delegate.Remove takes out only the last occurrence of value, so a handler added
                // twice needs two removals. Removing a handler that is not in the list leaves it
                // as it was, and removing the last one sets the field back to null.
                anox = (EventHandler<OcaTimeSourceAvailabilityChangedEventArgs>)Delegate.Remove(anox, value);
                GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Raises the <see cref="Oca.Occ.Proxies.Agents.Events.OcaTimeSourceEventHandler.AvailabilityChanged"/> event.
        /// </summary>
        protected void raise_AvailabilityChanged(object value0, OcaTimeSourceAvailabilityChangedEventArgs value1) {
            // The raise methods take no lock, so the field is read once into a local. If another
            // thread removes the last handler between the null test and the call, the local still
            // holds the old list and no NullReferenceException occurs.
            EventHandler<OcaTimeSourceAvailabilityChangedEventArgs> handlers = this.anox;
            if ((handlers != null)) {
                // Handlers run synchronously on the calling thread, in subscription order, with
                // value0 passed as the sender. If one throws, the rest are skipped and the
                // exception reaches the caller of this method.
                handlers(value0, value1);
            }
        }

        /// <summary>
        /// Occurs when <see cref="Oca.Occ.Proxies.Agents.OcaTimeSourceProxy.Protocol"/> property has changed.
        /// </summary>
        public event EventHandler<OcaTimeSourceProtocolChangedEventArgs> ProtocolChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { 
                // This follows the same pattern as AvailabilityChanged: the combine runs under the
                // instance lock taken by the Synchronized attribute above.
                anoy = (EventHandler<OcaTimeSourceProtocolChangedEventArgs>)Delegate.Combine(anoy, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { 
                anoy = (EventHandler<OcaTimeSourceProtocolChangedEventArgs>)Delegate.Remove(anoy, value);
                GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Raises the <see cref="Oca.Occ.Proxies.Agents.Events.OcaTimeSourceEventHandler.ProtocolChanged"/> event.
        /// </summary>
        protected void raise_ProtocolChanged(object value0, OcaTimeSourceProtocolChangedEventArgs value1) {
            // The local copy guards against a concurrent unsubscribe, as in
            // raise_AvailabilityChanged; with no subscribers the call does nothing.
            EventHandler<OcaTimeSourceProtocolChangedEventArgs> handlers = this.anoy;
            if ((handlers != null)) {
                handlers(value0, value1);
            }
        }

        /// <summary>
        /// Occurs when <see cref="Oca.Occ.Proxies.Agents.OcaTimeSourceProxy.Parameters"/> property has changed.
        /// </summary>
        public event EventHandler<OcaTimeSourceParametersChangedEventArgs> ParametersChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { 
                anoz = (EventHandler<OcaTimeSourceParametersChangedEventArgs>)Delegate.Combine(anoz, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { 
                anoz = (EventHandler<OcaTimeSourceParametersChangedEventArgs>)Delegate.Remove(anoz, value);
                GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Raises the <see cref="Oca.Occ.Proxies.Agents.Events.OcaTimeSourceEventHandler.ParametersChanged"/> event.
        /// </summary>
        protected void raise_ParametersChanged(object value0, OcaTimeSourceParametersChangedEventArgs value1) {
            // With no subscribers anoz is null and the event is dropped without error, even though
            // the caller has already built the args object.
            EventHandler<OcaTimeSourceParametersChangedEventArgs> handlers = this.anoz;
            if ((handlers != null)) {
                handlers(value0, value1);
            }
        }

        /// <summary>
        /// Occurs when <see cref="Oca.Occ.Proxies.Agents.OcaTimeSourceProxy.ReferenceType"/> property has changed.
        /// </summary>
        public event EventHandler<OcaTimeSourceReferenceTypeChangedEventArgs> ReferenceTypeChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { 
                // Subscribing to ReferenceTypeChanged takes the same instance lock as every other
                // accessor here, so subscriptions to different events also wait on each other.
                anpa = (EventHandler<OcaTimeSourceReferenceTypeChangedEventArgs>)Delegate.Combine(anpa, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { 
                // Removal of a ReferenceTypeChanged handler follows the same last-occurrence rule
                // as the other events.
                anpa = (EventHandler<OcaTimeSourceReferenceTypeChangedEventArgs>)Delegate.Remove(anpa, value);
                GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Raises the <see cref="Oca.Occ.Proxies.Agents.Events.OcaTimeSourceEventHandler.ReferenceTypeChanged"/> event.
        /// </summary>
        protected void raise_ReferenceTypeChanged(object value0, OcaTimeSourceReferenceTypeChangedEventArgs value1) {
            EventHandler<OcaTimeSourceReferenceTypeChangedEventArgs> handlers = this.anpa;
            if ((handlers != null)) {
                handlers(value0, value1);
            }
        }

        /// <summary>
        /// Occurs when <see cref="Oca.Occ.Proxies.Agents.OcaTimeSourceProxy.ReferenceID"/> property has changed.
        /// </summary>
        public event EventHandler<OcaTimeSourceReferenceIDChangedEventArgs> ReferenceIDChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { 
                anpb = (EventHandler<OcaTimeSourceReferenceIDChangedEventArgs>)Delegate.Combine(anpb, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { 
                anpb = (EventHandler<OcaTimeSourceReferenceIDChangedEventArgs>)Delegate.Remove(anpb, value);
                GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Raises the <see cref="Oca.Occ.Proxies.Agents.Events.OcaTimeSourceEventHandler.ReferenceIDChanged"/> event.
        /// </summary>
        protected void raise_ReferenceIDChanged(object value0, OcaTimeSourceReferenceIDChangedEventArgs value1) {
            EventHandler<OcaTimeSourceReferenceIDChangedEventArgs> handlers = this.anpb;
            if ((handlers != null)) {
                handlers(value0, value1);
            }
        }

        /// <summary>
        /// Occurs when the synchronization status of the time source has changed.
        /// </summary>
        public event EventHandler<OcaTimeSourceSyncStatusChangedEventArgs> SyncStatusChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { 
                // SyncStatusChanged keeps its list in anpc. Its accessor pair and raise method
                // mirror the other five events exactly, so a change to one pattern should be made
                // to all six.
                anpc = (EventHandler<OcaTimeSourceSyncStatusChangedEventArgs>)Delegate.Combine(anpc, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { 
                anpc = (EventHandler<OcaTimeSourceSyncStatusChangedEventArgs>)Delegate.Remove(anpc, value);
                GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Raises the <see cref="Oca.Occ.Proxies.Agents.Events.OcaTimeSourceEventHandler.SyncStatusChanged"/> event.
        /// </summary>
        protected void raise_SyncStatusChanged(object value0, OcaTimeSourceSyncStatusChangedEventArgs value1) {
            EventHandler<OcaTimeSourceSyncStatusChangedEventArgs> handlers = this.anpc;
            if ((handlers != null)) {
                handlers(value0, value1);
            }
        }

        #region Internal Methods
        /// <summary>
        /// Each internal method below forwards a change notification, received with raw native
        /// arguments, to the matching On method of this class. It does not alter, check or read any
        /// argument. sessionID arrives as a ushort and emitterONo as a uint, not as the managed
        /// OcaSessionID and OcaONo types.
        /// </summary>
        internal unsafe void InternalOnAvailabilityChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaTimeSourceAvailability availability, OcaPropertyChangeType changeType) {
            this.OnAvailabilityChanged(sessionID, context, emitterONo, availability, changeType);
        }

        internal unsafe void InternalOnProtocolChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaTimeProtocol protocol, OcaPropertyChangeType changeType) {
            this.OnProtocolChanged(sessionID, context, emitterONo, protocol, changeType);
        }

        /// <summary>
        /// parameters and context are native pointers passed straight through. This method neither
        /// dereferences them nor tests them for null, so any handling of a null or freed pointer
        /// rests with OnParametersChanged.
        /// </summary>
        internal unsafe void InternalOnParametersChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaSDPString* parameters, OcaPropertyChangeType changeType) {
            this.OnParametersChanged(sessionID, context, emitterONo, parameters, changeType);
        }

        internal unsafe void InternalOnReferenceTypeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaTimeReferenceType referenceType, OcaPropertyChangeType changeType) {
            this.OnReferenceTypeChanged(sessionID, context, emitterONo, referenceType, changeType);
        }

        /// <summary>
        /// referenceID is a pointer to a native OcaString, forwarded without conversion to
        /// OnReferenceIDChanged.
        /// </summary>
        internal unsafe void InternalOnReferenceIDChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* referenceID, OcaPropertyChangeType changeType) {
            this.OnReferenceIDChanged(sessionID, context, emitterONo, referenceID, changeType);
        }

        /// <summary>
        /// syncStatus is passed by value, unlike the pointer arguments of the Parameters and
        /// ReferenceID methods.
        /// </summary>
        internal unsafe void InternalOnSyncStatusChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaTimeSourceSyncStatus syncStatus, OcaPropertyChangeType changeType) {
            this.OnSyncStatusChanged(sessionID, context, emitterONo, syncStatus, changeType);
        }
        #endregion
    }
}

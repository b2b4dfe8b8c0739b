/*
 * Publishes five AES67 property-change events: send packet times, receive packet times, minimum
 * and maximum receive buffer capacity, and transmission time variation. Each event keeps its
 * subscribers in a private delegate field. The add and remove accessors replace that field while
 * holding a lock on this instance. A protected raise_ method reads the field once and invokes it
 * only when someone is subscribed. The internal forwarders at the end take raw native
 * notifications and pass their arguments, still in native form, straight to the matching On
 * method.
 */
namespace Oca.Aes67.Proxies.Events
{
    using CxxForwarderType = global::System.Runtime.CompilerServices.NativeCppClassAttribute;
    using MethodImplOptions = global::System.Runtime.CompilerServices.MethodImplOptions;
    using MethodImplAttribute = global::System.Runtime.CompilerServices.MethodImplAttribute;
    using SpecialName = global::System.Runtime.CompilerServices.SpecialNameAttribute;
    using AccessedThroughPropertyAttribute = global::System.Runtime.CompilerServices.AccessedThroughPropertyAttribute;
    using CompilerGeneratedAttribute = global::System.Runtime.CompilerServices.CompilerGeneratedAttribute;
    using MarshalAsAttribute = global::System.Runtime.InteropServices.MarshalAsAttribute;
    using UnmanagedType = global::System.Runtime.InteropServices.UnmanagedType;
    using CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using DllImportAttribute = global::System.Runtime.InteropServices.DllImportAttribute;
    
    /// <summary>
    /// Summary for OcaMediaTransportNetworkAes67EventHandler
    /// </summary>
    public unsafe partial class OcaMediaTransportNetworkAes67EventHandler : global::Oca.Occ.Proxies.Networks.Events.OcaMediaTransportNetworkEventHandler
    {
        /// <summary>
        /// Holds the combined SendPacketTimesChanged subscribers. It is null while nobody is
        /// subscribed. Because delegates are immutable, it is only ever replaced with a new
        /// delegate, never changed in place.
        /// </summary>
        private global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67SendPacketTimesChangedEventArgs> m_sendPacketTimesChanged;
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        protected OcaMediaTransportNetworkAes67EventHandler() : 
                base()
        {
        }
        
        /// <summary>
        /// The SendPacketTimesChanged event to register with for the <see cref="OcaMediaTransportNetworkAes67SendPacketTimesChangedEventArgs" />.
        /// </summary>
        public event global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67SendPacketTimesChangedEventArgs> SendPacketTimesChanged
        {
            // Synchronized makes the accessor lock on this instance. All ten accessors in the
            // class share that one lock, so concurrent adds and removes are serialized and none
            // can overwrite another's update.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine treats a null field as empty, so the first subscriber simply
                // becomes the field. Adding the same handler twice lists it twice, and it then
                // runs twice per raise.
                m_sendPacketTimesChanged = (global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67SendPacketTimesChangedEventArgs>)(global::System.Delegate.Combine(m_sendPacketTimesChanged, value));
                // KeepAlive holds this handler object reachable until the field update has
                // completed.
                global::System.GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Delegate.Remove drops only the last matching occurrence. It leaves the field
                // unchanged when the handler was never added, and returns null once the final
                // subscriber is removed.
                m_sendPacketTimesChanged = (global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67SendPacketTimesChangedEventArgs>)(global::System.Delegate.Remove(m_sendPacketTimesChanged, value));
                global::System.GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Protected, so only this class and derived classes can fire the event. Callers pass the
        /// sender as value0 and the args as value1.
        /// </summary>
        [SpecialName]
        protected void raise_SendPacketTimesChanged(object value0, global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67SendPacketTimesChangedEventArgs value1)
        {
            // The field is read once into a local. A remove on another thread after the null check
            // therefore cannot make the invoke below hit null, and raising does not take the
            // accessor lock.
            global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67SendPacketTimesChangedEventArgs> evt = m_sendPacketTimesChanged;
            // With no subscribers the notification is dropped without any effect.
            if (evt != null)
            {
                // Handlers run in the order they were added. If one throws, the later ones are
                // skipped and the exception reaches whoever called raise_.
                evt.Invoke(value0, value1);
            }
        }
        
        /// <summary>
        /// Subscribers to ReceivePacketTimesChanged, managed by the same replace-only scheme as the
        /// send field.
        /// </summary>
        private global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67ReceivePacketTimesChangedEventArgs> m_receivePacketTimesChanged;
        /// <summary>
        /// The ReceivePacketTimesChanged event to register with for the <see cref="OcaMediaTransportNetworkAes67ReceivePacketTimesChangedEventArgs" />.
        /// </summary>
        public event global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67ReceivePacketTimesChangedEventArgs> ReceivePacketTimesChanged
        {
            // This lock is the same instance lock the send accessors use, so a receive
            // subscription waits while a send subscription is being changed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_receivePacketTimesChanged = (global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67ReceivePacketTimesChangedEventArgs>)(global::System.Delegate.Combine(m_receivePacketTimesChanged, value));
                global::System.GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing a handler that was added to a different event leaves this field
                // unchanged.
                m_receivePacketTimesChanged = (global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67ReceivePacketTimesChangedEventArgs>)(global::System.Delegate.Remove(m_receivePacketTimesChanged, value));
                global::System.GC.KeepAlive(this);
            }
        }
        
        [SpecialName]
        protected void raise_ReceivePacketTimesChanged(object value0, global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67ReceivePacketTimesChangedEventArgs value1)
        {
            // The same snapshot-then-invoke order as raise_SendPacketTimesChanged, with value0
            // passed on as the sender.
            global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67ReceivePacketTimesChangedEventArgs> evt = m_receivePacketTimesChanged;
            if (evt != null)
            {
                evt.Invoke(value0, value1);
            }
        }
        
        /// <summary>
        /// Subscribers to MinReceiveBufferCapacityChanged; null until the first add and again after
        /// the last remove.
        /// </summary>
        private global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67MinReceiveBufferCapacityChangedEventArgs> m_minReceiveBufferCapacityChanged;
        /// <summary>
        /// The MinReceiveBufferCapacityChanged event to register with for the <see cref="OcaMediaTransportNetworkAes67MinReceiveBufferCapacityChangedEventArgs" />.
        /// </summary>
        public event global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67MinReceiveBufferCapacityChangedEventArgs> MinReceiveBufferCapacityChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // As with every event here, subscribing with a null handler leaves the field as it
                // was.
                m_minReceiveBufferCapacityChanged = (global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67MinReceiveBufferCapacityChangedEventArgs>)(global::System.Delegate.Combine(m_minReceiveBufferCapacityChanged, value));
                global::System.GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_minReceiveBufferCapacityChanged = (global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67MinReceiveBufferCapacityChangedEventArgs>)(global::System.Delegate.Remove(m_minReceiveBufferCapacityChanged, value));
                global::System.GC.KeepAlive(this);
            }
        }
        
        [SpecialName]
        protected void raise_MinReceiveBufferCapacityChanged(object value0, global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67MinReceiveBufferCapacityChangedEventArgs value1)
        {
            // Reads the delegate once so that the null test and the invocation see the same
            // subscriber list.
            global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67MinReceiveBufferCapacityChangedEventArgs> evt = m_minReceiveBufferCapacityChanged;
            if (evt != null)
            {
                evt.Invoke(value0, value1);
            }
        }
        
        /// <summary>
        /// Subscribers to MaxReceiveBufferCapacityChanged, kept apart from the minimum field so the
        /// two events fire independently.
        /// </summary>
        private global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67MaxReceiveBufferCapacityChangedEventArgs> m_maxReceiveBufferCapacityChanged;
        /// <summary>
        /// The MaxReceiveBufferCapacityChanged event to register with for the <see cref="OcaMediaTransportNetworkAes67MaxReceiveBufferCapacityChangedEventArgs" />.
        /// </summary>
        public event global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67MaxReceiveBufferCapacityChangedEventArgs> MaxReceiveBufferCapacityChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_maxReceiveBufferCapacityChanged = (global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67MaxReceiveBufferCapacityChangedEventArgs>)(global::System.Delegate.Combine(m_maxReceiveBufferCapacityChanged, value));
                global::System.GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_maxReceiveBufferCapacityChanged = (global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67MaxReceiveBufferCapacityChangedEventArgs>)(global::System.Delegate.Remove(m_maxReceiveBufferCapacityChanged, value));
                global::System.GC.KeepAlive(this);
            }
        }
        
        [SpecialName]
        protected void raise_MaxReceiveBufferCapacityChanged(object value0, global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67MaxReceiveBufferCapacityChangedEventArgs value1)
        {
            // Snapshot of the current subscribers; handlers added after this line are not called
            // for this raise.
            global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67MaxReceiveBufferCapacityChangedEventArgs> evt = m_maxReceiveBufferCapacityChanged;
            if (evt != null)
            {
                evt.Invoke(value0, value1);
            }
        }
        
        /// <summary>
        /// Subscribers to TransmissionTimeVariationChanged, the last of the five delegate fields.
        /// </summary>
        private global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67TransmissionTimeVariationChangedEventArgs> m_transmissionTimeVariationChanged;
        /// <summary>
        /// The TransmissionTimeVariationChanged event to register with for the <see cref="OcaMediaTransportNetworkAes67TransmissionTimeVariationChangedEventArgs" />.
        /// </summary>
        public event global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67TransmissionTimeVariationChangedEventArgs> TransmissionTimeVariationChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_transmissionTimeVariationChanged = (global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67TransmissionTimeVariationChangedEventArgs>)(global::System.Delegate.Combine(m_transmissionTimeVariationChanged, value));
                global::System.GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_transmissionTimeVariationChanged = (global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67TransmissionTimeVariationChangedEventArgs>)(global::System.Delegate.Remove(m_transmissionTimeVariationChanged, value));
                global::System.GC.KeepAlive(this);
            }
        }
        
        [SpecialName]
        protected void raise_TransmissionTimeVariationChanged(object value0, global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67TransmissionTimeVariationChangedEventArgs value1)
        {
            // Same snapshot pattern; an event with no subscribers costs only this read and the
            // null test.
            global::System.EventHandler<global::Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67TransmissionTimeVariationChangedEventArgs> evt = m_transmissionTimeVariationChanged;
            if (evt != null)
            {
                evt.Invoke(value0, value1);
            }
        }
        
        #region Forwarders
        /// <summary>
        /// Takes a raw notification made of the session number, a native context blob pointer, the
        /// emitter object number, a pointer to the native interval list and the change type. All
        /// five are handed to OnSendPacketTimesChanged.
        /// </summary>
        internal void InternalOnSendPacketTimesChanged(global::System.UInt16 sessionID, global::OcaBlob* context, global::System.UInt32 emitterONo, global::OcaMediaTransportNetworkAes67ProxyOcaTimeIntervalList* sendPacketTimes, global::OcaPropertyChangeType changeType)
        {
            // Arguments pass through as received, native pointers included, with no conversion at
            // this level.
            OnSendPacketTimesChanged(sessionID, context, emitterONo, sendPacketTimes, changeType);
        }
        
        /// <summary>
        /// The receive-side counterpart of the forwarder above, taking the native receive packet
        /// time list.
        /// </summary>
        internal void InternalOnReceivePacketTimesChanged(global::System.UInt16 sessionID, global::OcaBlob* context, global::System.UInt32 emitterONo, global::OcaMediaTransportNetworkAes67ProxyOcaTimeIntervalList* receivePacketTimes, global::OcaPropertyChangeType changeType)
        {
            OnReceivePacketTimesChanged(sessionID, context, emitterONo, receivePacketTimes, changeType);
        }
        
        /// <summary>
        /// The capacity arrives here as a plain Single, while the event args for this event carry
        /// an OcaTimeInterval.
        /// </summary>
        internal void InternalOnMinReceiveBufferCapacityChanged(global::System.UInt16 sessionID, global::OcaBlob* context, global::System.UInt32 emitterONo, global::System.Single minReceiveBufferCapacity, global::OcaPropertyChangeType changeType)
        {
            OnMinReceiveBufferCapacityChanged(sessionID, context, emitterONo, minReceiveBufferCapacity, changeType);
        }
        
        /// <summary>
        /// Same shape as the minimum forwarder, carrying the maximum capacity as a Single.
        /// </summary>
        internal void InternalOnMaxReceiveBufferCapacityChanged(global::System.UInt16 sessionID, global::OcaBlob* context, global::System.UInt32 emitterONo, global::System.Single maxReceiveBufferCapacity, global::OcaPropertyChangeType changeType)
        {
            OnMaxReceiveBufferCapacityChanged(sessionID, context, emitterONo, maxReceiveBufferCapacity, changeType);
        }
        
        /// <summary>
        /// Transmission time variation also arrives as a Single and is passed on unconverted, like
        /// the two capacity values.
        /// </summary>
        internal void InternalOnTransmissionTimeVariationChanged(global::System.UInt16 sessionID, global::OcaBlob* context, global::System.UInt32 emitterONo, global::System.Single transmissionTimeVariation, global::OcaPropertyChangeType changeType)
        {
            OnTransmissionTimeVariationChanged(sessionID, context, emitterONo, transmissionTimeVariation, changeType);
        }
        #endregion

    }
}

/*
 * Publishes five property-change notifications as .NET events on an
 * OcaMediaTransportNetworkEventHandler subclass: the enabled flag, address prefix, destination
 * port, transmit packet time and receive latency. Each event has its own private delegate field.
 * Its add and remove accessors run under a lock on this instance, while its protected raise_
 * method invokes the current delegate without locking. The internal InternalOn… methods take
 * native-typed arguments (a ushort session, an OcaBlob pointer and a uint emitter) and pass them
 * unchanged to the same-named On… methods. A raise that happens before anyone subscribes does
 * nothing, so handlers must be attached before changes are to be observed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ixdalin.Omneo.Events
{
    using Oca;
    using Oca.Ocf;
    using Oca.Ocf.Interfaces;
    using Oca.Occ;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies;
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.Proxies.Networks;
    using Oca.Occ.Proxies.Networks.Events;
    using HostInterface = Oca.HostInterface.Interfaces.OcfHostInterface;

    public partial class OmneoMediaTransportNetworkSt2110EventHandler : OcaMediaTransportNetworkEventHandler
    {
        /// <summary>
        /// One backing delegate per event. Null means no subscribers, which the raise_ methods
        /// treat as nothing to do.
        /// </summary>
        private EventHandler<OmneoMediaTransportNetworkSt2110St2110EnabledChangedEventArgs> m_st2110EnabledChanged;
        private EventHandler<OmneoMediaTransportNetworkSt2110AddressPrefixChangedEventArgs> m_addressPrefixChanged;
        private EventHandler<OmneoMediaTransportNetworkSt2110DestinationPortChangedEventArgs> m_destinationPortChanged;
        private EventHandler<OmneoMediaTransportNetworkSt2110TransmitPacketTimeChangedEventArgs> m_transmitPacketTimeChanged;
        private EventHandler<OmneoMediaTransportNetworkSt2110ReceiveLatencyChangedEventArgs> m_receiveLatencyChanged;

        /// <summary>
        /// Does no setup of its own, so all five delegate fields start null and no event has
        /// subscribers.
        /// </summary>
        protected OmneoMediaTransportNetworkSt2110EventHandler()
        {
        }

        /// <summary>
        /// Kept for older callers. It chains to the fuller constructor using the static
        /// HostInterface.Instance and DirectorInstance.Director, so the handler is bound to those
        /// rather than to instances the caller picks.
        /// </summary>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OmneoMediaTransportNetworkSt2110EventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : this(HostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
        {
        }

        public event EventHandler<OmneoMediaTransportNetworkSt2110St2110EnabledChangedEventArgs> St2110EnabledChanged
        {
            // Synchronized locks on this instance, so add and remove calls on any of the five
            // events serialize against one another and a concurrent subscribe cannot overwrite
            // another's combine.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine builds a new invocation list, so a raise already in progress
                // keeps the old list. Adding the same handler twice makes it run twice, and a null
                // value leaves the field unchanged.
                m_st2110EnabledChanged = (EventHandler<OmneoMediaTransportNetworkSt2110St2110EnabledChangedEventArgs>)Delegate.Combine(m_st2110EnabledChanged, value);
                // Keeps this handler reachable until the accessor has finished writing the field.
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Delegate.Remove drops the last matching occurrence. Removing a handler that was
                // never added leaves the list as it was, and removing the only one sets the field
                // back to null.
                m_st2110EnabledChanged = (EventHandler<OmneoMediaTransportNetworkSt2110St2110EnabledChangedEventArgs>)Delegate.Remove(m_st2110EnabledChanged, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The ?. reads the field once, so an unsubscribe racing with this call cannot cause a null
        /// invocation. Handlers run synchronously on the caller's thread, and an exception from one
        /// stops the handlers after it.
        /// </summary>
        protected void raise_St2110EnabledChanged(object o, OmneoMediaTransportNetworkSt2110St2110EnabledChangedEventArgs e)
        {
            m_st2110EnabledChanged?.Invoke(o, e);
        }


        /// <summary>
        /// Same locked add/remove pattern as St2110EnabledChanged, for the prefix args.
        /// </summary>
        public event EventHandler<OmneoMediaTransportNetworkSt2110AddressPrefixChangedEventArgs> AddressPrefixChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_addressPrefixChanged = (EventHandler<OmneoMediaTransportNetworkSt2110AddressPrefixChangedEventArgs>)Delegate.Combine(m_addressPrefixChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_addressPrefixChanged = (EventHandler<OmneoMediaTransportNetworkSt2110AddressPrefixChangedEventArgs>)Delegate.Remove(m_addressPrefixChanged, value);
                GC.KeepAlive(this);
            }
        }

        protected void raise_AddressPrefixChanged(object o, OmneoMediaTransportNetworkSt2110AddressPrefixChangedEventArgs e)
        {
            m_addressPrefixChanged?.Invoke(o, e);
        }


        /// <summary>
        /// Same pattern, for the destination port args.
        /// </summary>
        public event EventHandler<OmneoMediaTransportNetworkSt2110DestinationPortChangedEventArgs> DestinationPortChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_destinationPortChanged = (EventHandler<OmneoMediaTransportNetworkSt2110DestinationPortChangedEventArgs>)Delegate.Combine(m_destinationPortChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_destinationPortChanged = (EventHandler<OmneoMediaTransportNetworkSt2110DestinationPortChangedEventArgs>)Delegate.Remove(m_destinationPortChanged, value);
                GC.KeepAlive(this);
            }
        }

        protected void raise_DestinationPortChanged(object o, OmneoMediaTransportNetworkSt2110DestinationPortChangedEventArgs e)
        {
            m_destinationPortChanged?.Invoke(o, e);
        }


        /// <summary>
        /// Same pattern, for the args that carry frames per packet.
        /// </summary>
        public event EventHandler<OmneoMediaTransportNetworkSt2110TransmitPacketTimeChangedEventArgs> TransmitPacketTimeChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_transmitPacketTimeChanged = (EventHandler<OmneoMediaTransportNetworkSt2110TransmitPacketTimeChangedEventArgs>)Delegate.Combine(m_transmitPacketTimeChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_transmitPacketTimeChanged = (EventHandler<OmneoMediaTransportNetworkSt2110TransmitPacketTimeChangedEventArgs>)Delegate.Remove(m_transmitPacketTimeChanged, value);
                GC.KeepAlive(this);
            }
        }

        protected void raise_TransmitPacketTimeChanged(object o, OmneoMediaTransportNetworkSt2110TransmitPacketTimeChangedEventArgs e)
        {
            m_transmitPacketTimeChanged?.Invoke(o, e);
        }


        /// <summary>
        /// Same pattern, for the receive latency args.
        /// </summary>
        public event EventHandler<OmneoMediaTransportNetworkSt2110ReceiveLatencyChangedEventArgs> ReceiveLatencyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_receiveLatencyChanged = (EventHandler<OmneoMediaTransportNetworkSt2110ReceiveLatencyChangedEventArgs>)Delegate.Combine(m_receiveLatencyChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_receiveLatencyChanged = (EventHandler<OmneoMediaTransportNetworkSt2110ReceiveLatencyChangedEventArgs>)Delegate.Remove(m_receiveLatencyChanged, value);
                GC.KeepAlive(this);
            }
        }

        protected void raise_ReceiveLatencyChanged(object o, OmneoMediaTransportNetworkSt2110ReceiveLatencyChangedEventArgs e)
        {
            m_receiveLatencyChanged?.Invoke(o, e);
        }


        /// <summary>
        /// Converts nothing itself. The raw values go straight to OnSt2110EnabledChanged, and
        /// MarshalAs(U1) makes the bool a one-byte value at the native boundary.
        /// </summary>
        internal unsafe void InternalOnSt2110EnabledChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, [MarshalAs(UnmanagedType.U1)] bool enabled, OcaPropertyChangeType changeType)
        {
            OnSt2110EnabledChanged(sessionID, context, emitterONo, enabled, changeType);
        }

        /// <summary>
        /// Same forwarding for the prefix, carried here as a plain uint rather than the OcaUint32
        /// its args expose.
        /// </summary>
        internal unsafe void InternalOnAddressPrefixChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, uint prefix, OcaPropertyChangeType changeType)
        {
            OnAddressPrefixChanged(sessionID, context, emitterONo, prefix, changeType);
        }

        /// <summary>
        /// The port arrives as a ushort, the same width as the OcaUint16 Port of its args.
        /// </summary>
        internal unsafe void InternalOnDestinationPortChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort port, OcaPropertyChangeType changeType)
        {
            OnDestinationPortChanged(sessionID, context, emitterONo, port, changeType);
        }

        /// <summary>
        /// The packet-time value arrives as a ushort frame count, matching the FramesPerPacket
        /// property of the transmit-packet-time args.
        /// </summary>
        internal unsafe void InternalOnTransmitPacketTimeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort framesPerPacket, OcaPropertyChangeType changeType)
        {
            OnTransmitPacketTimeChanged(sessionID, context, emitterONo, framesPerPacket, changeType);
        }

        /// <summary>
        /// Latency arrives as a uint, matching the OcaUint32 Latency of its args.
        /// </summary>
        internal unsafe void InternalOnReceiveLatencyChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, uint latency, OcaPropertyChangeType changeType)
        {
            OnReceiveLatencyChanged(sessionID, context, emitterONo, latency, changeType);
        }
    }
}

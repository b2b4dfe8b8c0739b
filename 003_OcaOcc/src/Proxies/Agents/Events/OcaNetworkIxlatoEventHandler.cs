/*
 * Adds four property-change events to the network event handler it derives from, for flows,
 * maximum latency, latency and encoding. Each event has its own private delegate field. The add
 * and remove accessors replace that field under a lock on this instance, the same lock the
 * inherited network event accessors use. The protected raise_ methods invoke the current
 * subscribers without locking. Native notifications enter through the internal unsafe InternalOn*
 * methods, which pass their arguments unchanged to the matching On* method of this partial class.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network;
    using Oca.Occ.DataTypes.Network.Media;
    using Oca.Occ.DataTypes.Worker;
    /// <summary>
    /// Generated. OCA.12 Network Ixlato event handler
    /// </summary>
    public partial class OcaNetworkIxlatoEventHandler : OcaNetworkEventHandler
    {
        /// <summary>
        /// Invocation list for FlowsChanged, kept separate from the four inherited network lists.
        /// It is null while there are no subscribers.
        /// </summary>
        private EventHandler<OcaNetworkIxlatoFlowsChangedEventArgs> m_FlowsChanged;

        /// <summary>
        /// Invocation list for MaxLatencyChanged. It is null while there are no subscribers.
        /// </summary>
        private EventHandler<OcaNetworkIxlatoMaxLatencyChangedEventArgs> m_MaxLatencyChanged;

        /// <summary>
        /// Invocation list for LatencyChanged. It is null while there are no subscribers.
        /// </summary>
        private EventHandler<OcaNetworkIxlatoLatencyChangedEventArgs> m_LatencyChanged;

        /// <summary>
        /// Invocation list for EncodingChanged. It is null while there are no subscribers.
        /// </summary>
        private EventHandler<OcaNetworkIxlatoEncodingChangedEventArgs> m_EncodingChanged;

        /// <summary>
        /// Generated. OcaNetworkIxlatoEventHandler default constructor
        /// </summary>
        protected OcaNetworkIxlatoEventHandler()
        {
        }

        /// <summary>
        /// OCF event handler constructor
        /// </summary>
        /// <param name="objectNumber">Event handler object number</param>
        /// <param name="lockable">Event handler lockable</param>
        /// <param name="role">Event handler role</param>
        [System.Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaNetworkIxlatoEventHandler(
            OcaONo objectNumber,
            OcaBoolean lockable,
            OcaString role)
            : this(
                Oca.HostInterface.Interfaces.OcfHostInterface.Instance,
                Oca.Ocf.Interfaces.DirectorInstance.Director,
                objectNumber,
                lockable,
                role)
        {
        }

        /// <summary>
        /// Occurs when the OcaNetworkIxlatoFlowsChangedEvent event is received
        /// </summary>
        public event EventHandler<OcaNetworkIxlatoFlowsChangedEventArgs> FlowsChanged
        {
            // Locks this instance. That is the same monitor the inherited accessors lock, so
            // subscriptions to all eight events on one object are serialised.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                // Appends value. Adding a handler twice makes it run twice on each raise, and a
                // null value leaves the list unchanged.
                m_FlowsChanged = (EventHandler<OcaNetworkIxlatoFlowsChangedEventArgs>)Delegate.Combine(m_FlowsChanged, value);
                // Keeps this object reachable until the accessor returns.
                GC.KeepAlive(this);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                // Removes the last occurrence of value. An unknown handler changes nothing, and
                // removing the final handler leaves null.
                m_FlowsChanged = (EventHandler<OcaNetworkIxlatoFlowsChangedEventArgs>)Delegate.Remove(m_FlowsChanged, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raise the OcaNetworkIxlatoFlowsChangedEvent event
        /// </summary>
        /// <param name="value0">Raised on behalf of this object</param>
        /// <param name="value1">Aggregated event arguments</param>
        protected void raise_FlowsChanged(Object value0, OcaNetworkIxlatoFlowsChangedEventArgs value1)
        {
            // The field is copied to a local because this read is unlocked. A concurrent remove
            // cannot then null it between the check and the call.
            EventHandler<OcaNetworkIxlatoFlowsChangedEventArgs> eventHandler = m_FlowsChanged;
            if (eventHandler != null)
            {
                // Runs subscribers synchronously in subscription order. An exception from one
                // skips the rest and propagates to the caller of raise_FlowsChanged.
                eventHandler(value0, value1);
            }
        }

        /// <summary>
        /// Occurs when the OcaNetworkIxlatoMaxLatencyChangedEvent event is received
        /// </summary>
        public event EventHandler<OcaNetworkIxlatoMaxLatencyChangedEventArgs> MaxLatencyChanged
        {
            // Same instance lock as every other accessor on this object.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                // Appends to the max-latency list; duplicates run twice.
                m_MaxLatencyChanged = (EventHandler<OcaNetworkIxlatoMaxLatencyChangedEventArgs>)Delegate.Combine(m_MaxLatencyChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                // The field becomes null once the last max-latency handler is removed.
                m_MaxLatencyChanged = (EventHandler<OcaNetworkIxlatoMaxLatencyChangedEventArgs>)Delegate.Remove(m_MaxLatencyChanged, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raise the OcaNetworkIxlatoMaxLatencyChangedEvent event
        /// </summary>
        /// <param name="value0">Raised on behalf of this object</param>
        /// <param name="value1">Aggregated event arguments</param>
        protected void raise_MaxLatencyChanged(Object value0, OcaNetworkIxlatoMaxLatencyChangedEventArgs value1)
        {
            // Unlocked snapshot so the null check and the invoke see the same list.
            EventHandler<OcaNetworkIxlatoMaxLatencyChangedEventArgs> eventHandler = m_MaxLatencyChanged;
            if (eventHandler != null)
            {
                eventHandler(value0, value1);
            }
        }

        /// <summary>
        /// Occurs when the OcaNetworkIxlatoLatencyChangedEvent event is received
        /// </summary>
        public event EventHandler<OcaNetworkIxlatoLatencyChangedEventArgs> LatencyChanged
        {
            // Instance lock serialising changes to the latency list.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                // A null value leaves the list unchanged.
                m_LatencyChanged = (EventHandler<OcaNetworkIxlatoLatencyChangedEventArgs>)Delegate.Combine(m_LatencyChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing a handler that was never added leaves the list as it was.
                m_LatencyChanged = (EventHandler<OcaNetworkIxlatoLatencyChangedEventArgs>)Delegate.Remove(m_LatencyChanged, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raise the OcaNetworkIxlatoLatencyChangedEvent event
        /// </summary>
        /// <param name="value0">Raised on behalf of this object</param>
        /// <param name="value1">Aggregated event arguments</param>
        protected void raise_LatencyChanged(Object value0, OcaNetworkIxlatoLatencyChangedEventArgs value1)
        {
            // Local copy guards against the field becoming null during the call.
            EventHandler<OcaNetworkIxlatoLatencyChangedEventArgs> eventHandler = m_LatencyChanged;
            if (eventHandler != null)
            {
                eventHandler(value0, value1);
            }
        }

        /// <summary>
        /// Occurs when the OcaNetworkIxlatoEncodingChangedEvent event is received
        /// </summary>
        public event EventHandler<OcaNetworkIxlatoEncodingChangedEventArgs> EncodingChanged
        {
            // Instance lock serialising changes to the encoding list.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                // Appends to the encoding list; a duplicate handler is invoked once per
                // occurrence.
                m_EncodingChanged = (EventHandler<OcaNetworkIxlatoEncodingChangedEventArgs>)Delegate.Combine(m_EncodingChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                // Removes only the last matching occurrence of value.
                m_EncodingChanged = (EventHandler<OcaNetworkIxlatoEncodingChangedEventArgs>)Delegate.Remove(m_EncodingChanged, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raise the OcaNetworkIxlatoEncodingChangedEvent event
        /// </summary>
        /// <param name="value0">Raised on behalf of this object</param>
        /// <param name="value1">Aggregated event arguments</param>
        protected void raise_EncodingChanged(Object value0, OcaNetworkIxlatoEncodingChangedEventArgs value1)
        {
            // Snapshot read without locking, for the same reason as in raise_FlowsChanged.
            EventHandler<OcaNetworkIxlatoEncodingChangedEventArgs> eventHandler = m_EncodingChanged;
            if (eventHandler != null)
            {
                // Subscribers run in order on the raising thread.
                eventHandler(value0, value1);
            }
        }

        /// <summary>
        /// Native entry for a flows change. The new flow map arrives as a pointer to a native map
        /// keyed by flow number.
        /// </summary>
        unsafe internal void InternalOnFlowsChanged(ushort sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaNetworkIxlatoProxyOcaUint16_OcaNetworkIxlatoFlowMap* flows, global::OcaPropertyChangeType changeType)
        {
            // The pointer is forwarded unchanged, without a null check or any read through it.
            OnFlowsChanged(sessionID, context, emitterONo, flows, changeType);
        }

        /// <summary>
        /// Native entry for a maximum-latency change. The new value arrives as a plain float, so
        /// only the context is passed by pointer.
        /// </summary>
        unsafe internal void InternalOnMaxLatencyChanged(ushort sessionID, global::OcaBlob* context, UInt32 emitterONo, float maxLatency, global::OcaPropertyChangeType changeType)
        {
            OnMaxLatencyChanged(sessionID, context, emitterONo, maxLatency, changeType);
        }

        /// <summary>
        /// Native entry for a latency change, which also delivers its new value as a float.
        /// </summary>
        unsafe internal void InternalOnLatencyChanged(ushort sessionID, global::OcaBlob* context, UInt32 emitterONo, float latency, global::OcaPropertyChangeType changeType)
        {
            OnLatencyChanged(sessionID, context, emitterONo, latency, changeType);
        }

        /// <summary>
        /// Native entry for an encoding change. The encoding is passed by value, so only the
        /// context arrives by pointer.
        /// </summary>
        unsafe internal void InternalOnEncodingChanged(ushort sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaEncoding encoding, global::OcaPropertyChangeType changeType)
        {
            // Forwards every argument unchanged to OnEncodingChanged.
            OnEncodingChanged(sessionID, context, emitterONo, encoding, changeType);
        }

    }
}

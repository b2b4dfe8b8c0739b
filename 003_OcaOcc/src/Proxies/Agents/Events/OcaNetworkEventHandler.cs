/*
 * Keeps the subscriber lists for four network property-change events, for the advertised node ID,
 * system interfaces, media ports and statistics, and lets subclasses raise them. Each event has
 * its own private delegate field. The add and remove accessors replace that field while holding a
 * lock on this instance. The protected raise_ methods read the field without taking the lock and
 * call every subscriber. Native notifications come in through the internal unsafe InternalOn*
 * methods, which pass their raw pointer arguments unchanged to the matching On* method of this
 * partial class.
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
    /// Generated. OCA.12 Network event handler
    /// </summary>
    public partial class OcaNetworkEventHandler : OcaAgentEventHandler
    {
        /// <summary>
        /// Invocation list for IDAdvertisedChanged. It is null while nobody is subscribed.
        /// Delegates are immutable, so the field is only ever replaced as a whole, never changed in
        /// place.
        /// </summary>
        private EventHandler<OcaNetworkIDAdvertisedChangedEventArgs> m_IDAdvertisedChanged;

        /// <summary>
        /// Invocation list for SystemInterfacesChanged. It is null when there are no subscribers
        /// and follows the same replace-on-change rule as the other three fields.
        /// </summary>
        private EventHandler<OcaNetworkSystemInterfacesChangedEventArgs> m_SystemInterfacesChanged;

        /// <summary>
        /// Invocation list for MediaPortsChanged. It is null when there are no subscribers.
        /// </summary>
        private EventHandler<OcaNetworkMediaPortsChangedEventArgs> m_MediaPortsChanged;

        /// <summary>
        /// Invocation list for StatisticsChanged. It is null when there are no subscribers.
        /// </summary>
        private EventHandler<OcaNetworkStatisticsChangedEventArgs> m_StatisticsChanged;

        /// <summary>
        /// Generated. OcaNetworkEventHandler default constructor
        /// </summary>
        protected OcaNetworkEventHandler()
        {
        }

        /// <summary>
        /// OCF event handler constructor
        /// </summary>
        /// <param name="objectNumber">Event handler object number</param>
        /// <param name="lockable">Event handler lockable</param>
        /// <param name="role">Event handler role</param>
        [System.Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaNetworkEventHandler(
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
        /// Occurs when the OcaNetworkIDAdvertisedChangedEvent event is received
        /// </summary>
        public event EventHandler<OcaNetworkIDAdvertisedChangedEventArgs> IDAdvertisedChanged
        {
            // Synchronized makes the accessor lock on this instance. The read-combine-write below
            // therefore cannot interleave with another add or remove, and without it a concurrent
            // subscription could be lost.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                // Combine appends value to the end of the list. Adding the same handler twice
                // makes it run twice per raise, and adding null leaves the list unchanged.
                m_IDAdvertisedChanged = (EventHandler<OcaNetworkIDAdvertisedChangedEventArgs>)Delegate.Combine(m_IDAdvertisedChanged, value);
                // Keeps this object reachable until the accessor has finished with it.
                GC.KeepAlive(this);
            }
            // Takes the same instance lock as add, so subscribe and unsubscribe calls for every
            // event on this object run one at a time.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                // Remove drops the last occurrence of value. A handler that was never added leaves
                // the list unchanged, and removing the only handler sets the field back to null.
                m_IDAdvertisedChanged = (EventHandler<OcaNetworkIDAdvertisedChangedEventArgs>)Delegate.Remove(m_IDAdvertisedChanged, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raise the OcaNetworkIDAdvertisedChangedEvent event
        /// </summary>
        /// <param name="value0">Raised on behalf of this object</param>
        /// <param name="value1">Aggregated event arguments</param>
        protected void raise_IDAdvertisedChanged(Object value0, OcaNetworkIDAdvertisedChangedEventArgs value1)
        {
            // The field is copied to a local because this read does not take the accessor lock. A
            // concurrent remove could otherwise set the field to null between the check and the
            // call.
            EventHandler<OcaNetworkIDAdvertisedChangedEventArgs> eventHandler = m_IDAdvertisedChanged;
            if (eventHandler != null)
            {
                // Handlers run synchronously on the caller's thread, in subscription order. If one
                // throws, the rest are skipped and the exception reaches whoever called
                // raise_IDAdvertisedChanged.
                eventHandler(value0, value1);
            }
        }

        /// <summary>
        /// Occurs when the OcaNetworkSystemInterfacesChangedEvent event is received
        /// </summary>
        public event EventHandler<OcaNetworkSystemInterfacesChangedEventArgs> SystemInterfacesChanged
        {
            // Locks this instance, the same lock used by the other accessors.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                // Appends value to the list; a duplicate subscription runs twice.
                m_SystemInterfacesChanged = (EventHandler<OcaNetworkSystemInterfacesChangedEventArgs>)Delegate.Combine(m_SystemInterfacesChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                // Removes the last matching handler; the field becomes null when the list empties.
                m_SystemInterfacesChanged = (EventHandler<OcaNetworkSystemInterfacesChangedEventArgs>)Delegate.Remove(m_SystemInterfacesChanged, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raise the OcaNetworkSystemInterfacesChangedEvent event
        /// </summary>
        /// <param name="value0">Raised on behalf of this object</param>
        /// <param name="value1">Aggregated event arguments</param>
        protected void raise_SystemInterfacesChanged(Object value0, OcaNetworkSystemInterfacesChangedEventArgs value1)
        {
            // Local copy so that an unlocked concurrent remove cannot null the field between the
            // check and the invoke.
            EventHandler<OcaNetworkSystemInterfacesChangedEventArgs> eventHandler = m_SystemInterfacesChanged;
            if (eventHandler != null)
            {
                // Subscribers run in order on this thread, and an exception stops the rest.
                eventHandler(value0, value1);
            }
        }

        /// <summary>
        /// Occurs when the OcaNetworkMediaPortsChangedEvent event is received
        /// </summary>
        public event EventHandler<OcaNetworkMediaPortsChangedEventArgs> MediaPortsChanged
        {
            // Instance lock serialising changes to the media-ports list.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                // Same append rule: a null value changes nothing, and a duplicate handler is
                // called twice.
                m_MediaPortsChanged = (EventHandler<OcaNetworkMediaPortsChangedEventArgs>)Delegate.Combine(m_MediaPortsChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                // An empty result leaves the field null, so raise_MediaPortsChanged then does
                // nothing.
                m_MediaPortsChanged = (EventHandler<OcaNetworkMediaPortsChangedEventArgs>)Delegate.Remove(m_MediaPortsChanged, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raise the OcaNetworkMediaPortsChangedEvent event
        /// </summary>
        /// <param name="value0">Raised on behalf of this object</param>
        /// <param name="value1">Aggregated event arguments</param>
        protected void raise_MediaPortsChanged(Object value0, OcaNetworkMediaPortsChangedEventArgs value1)
        {
            // Snapshot taken without the lock, for the same reason as in
            // raise_IDAdvertisedChanged.
            EventHandler<OcaNetworkMediaPortsChangedEventArgs> eventHandler = m_MediaPortsChanged;
            if (eventHandler != null)
            {
                eventHandler(value0, value1);
            }
        }

        /// <summary>
        /// Occurs when the OcaNetworkStatisticsChangedEvent event is received
        /// </summary>
        public event EventHandler<OcaNetworkStatisticsChangedEventArgs> StatisticsChanged
        {
            // Instance lock serialising changes to the statistics list.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                m_StatisticsChanged = (EventHandler<OcaNetworkStatisticsChangedEventArgs>)Delegate.Combine(m_StatisticsChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing an unknown handler is harmless and leaves the list as it was.
                m_StatisticsChanged = (EventHandler<OcaNetworkStatisticsChangedEventArgs>)Delegate.Remove(m_StatisticsChanged, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raise the OcaNetworkStatisticsChangedEvent event
        /// </summary>
        /// <param name="value0">Raised on behalf of this object</param>
        /// <param name="value1">Aggregated event arguments</param>
        protected void raise_StatisticsChanged(Object value0, OcaNetworkStatisticsChangedEventArgs value1)
        {
            // Local snapshot of the statistics subscribers, read without locking.
            EventHandler<OcaNetworkStatisticsChangedEventArgs> eventHandler = m_StatisticsChanged;
            if (eventHandler != null)
            {
                // Calls each subscriber synchronously in the order they were added.
                eventHandler(value0, value1);
            }
        }

        /// <summary>
        /// Receives the change as raw native data: a session number, a pointer to the context blob,
        /// the emitter object number and a pointer to the new node ID.
        /// </summary>
        unsafe internal void InternalOnIDAdvertisedChanged(ushort sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaNetworkNodeID* idAdvertised, global::OcaPropertyChangeType changeType)
        {
            // The arguments are passed through unchanged. Nothing here checks the pointers for
            // null or reads through them.
            OnIDAdvertisedChanged(sessionID, context, emitterONo, idAdvertised, changeType);
        }

        /// <summary>
        /// Native entry for a system-interfaces change; the new list arrives as a pointer to a
        /// native list.
        /// </summary>
        unsafe internal void InternalOnSystemInterfacesChanged(ushort sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaNetworkProxyOcaNetworkSystemInterfaceIDList* interfaces, global::OcaPropertyChangeType changeType)
        {
            OnSystemInterfacesChanged(sessionID, context, emitterONo, interfaces, changeType);
        }

        /// <summary>
        /// Native entry for a media-ports change; the new object numbers arrive as a pointer to a
        /// native list.
        /// </summary>
        unsafe internal void InternalOnMediaPortsChanged(ushort sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaNetworkProxyOcaONoList* mediaPorts, global::OcaPropertyChangeType changeType)
        {
            OnMediaPortsChanged(sessionID, context, emitterONo, mediaPorts, changeType);
        }

        /// <summary>
        /// Native entry for a statistics change; the statistics arrive by pointer.
        /// </summary>
        unsafe internal void InternalOnStatisticsChanged(ushort sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaNetworkStatistics* statistics, global::OcaPropertyChangeType changeType)
        {
            // Pointers are forwarded as-is with no null check at this level.
            OnStatisticsChanged(sessionID, context, emitterONo, statistics, changeType);
        }

    }
}

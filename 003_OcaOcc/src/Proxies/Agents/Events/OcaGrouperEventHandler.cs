namespace Oca.Occ.Proxies.Agents.Events
{
    using global::Oca.Occ.DataTypes;
    using global::Oca.Occ.DataTypes.Framework;
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// Represents the event handler class for the <see cref="T:Oca.Occ.Proxies.Agents.OcaGrouperProxy" /> class.
    /// </summary>
    public partial class OcaGrouperEventHandler : OcaAgentEventHandler
    {
        private EventHandler<OcaGrouperActuatorOrSensorChangedEventArgs> m_actuatorOrSensorChanged;

        /// <summary>
        /// Event fires when <em>ActuatorOrSensor</em> changes in the <see cref="T:Oca.Occ.Proxies.Agents.OcaGrouperProxy" />.
        /// </summary>
        public event EventHandler<OcaGrouperActuatorOrSensorChangedEventArgs> ActuatorOrSensorChanged
        {
            // MethodImplOptions.Synchronized locks on this instance, so concurrent add and remove
            // calls on any event of this handler are serialized and no subscription is lost.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine returns a new delegate instead of changing the old one, so a
                // raise that already copied the field still invokes the earlier list.
                m_actuatorOrSensorChanged = (EventHandler<OcaGrouperActuatorOrSensorChangedEventArgs>)Delegate.Combine(m_actuatorOrSensorChanged, value);
                // Keeps this handler reachable until the field is updated, so a finalizer cannot
                // run on it during the update.
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Delegate.Remove returns null when the last subscriber is removed, which the
                // raise methods check for.
                m_actuatorOrSensorChanged = (EventHandler<OcaGrouperActuatorOrSensorChangedEventArgs>)Delegate.Remove(m_actuatorOrSensorChanged, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raises an event named ActuatorOrSensorChanged. Calls to this method can be made by a derived class
        /// of <see cref="T:Oca.Occ.Proxies.Agents.OcaGrouperEventHandler" />.
        /// </summary>
        [CompilerGenerated, SpecialName]
        protected void raise_ActuatorOrSensorChanged(Object value0, OcaGrouperActuatorOrSensorChangedEventArgs value1)
        {
            // The field is copied to a local first, so an unsubscribe that sets it to null between
            // the check and the call cannot cause a NullReferenceException.
            EventHandler<OcaGrouperActuatorOrSensorChangedEventArgs> eventHandler = m_actuatorOrSensorChanged;
            // Subscribers run on the caller's thread, and an exception from one of them stops the
            // later ones in the list.
            if (null != eventHandler) eventHandler(value0, value1);
        }

        /// <summary>
        /// Same subscription pattern as ActuatorOrSensorChanged: a synchronized add and remove, and
        /// a raise that works on a local copy.
        /// </summary>
        private EventHandler<OcaGrouperGroupsChangedEventArgs> m_groupsChanged;

        /// <summary>
        /// Event fires when <em>Groups</em> changes in the <see cref="T:Oca.Occ.Proxies.Agents.OcaGrouperProxy" />.
        /// </summary>
        public event EventHandler<OcaGrouperGroupsChangedEventArgs> GroupsChanged
        {
            // Locks on this instance, the same lock used by the other event accessors of this
            // handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_groupsChanged = (EventHandler<OcaGrouperGroupsChangedEventArgs>)Delegate.Combine(m_groupsChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_groupsChanged = (EventHandler<OcaGrouperGroupsChangedEventArgs>)Delegate.Remove(m_groupsChanged, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raises an event named GroupsChanged. Calls to this method can be made by a derived class
        /// of <see cref="T:Oca.Occ.Proxies.Agents.OcaGrouperEventHandler" />.
        /// </summary>
        [CompilerGenerated, SpecialName]
        protected void raise_GroupsChanged(Object value0, OcaGrouperGroupsChangedEventArgs value1)
        {
            // The local copy keeps the null check and the call on the same delegate list.
            EventHandler<OcaGrouperGroupsChangedEventArgs> eventHandler = m_groupsChanged;
            if (null != eventHandler) eventHandler(value0, value1);
        }

        /// <summary>
        /// Backing delegate for CitizensChanged, null while nobody is subscribed.
        /// </summary>
        private EventHandler<OcaGrouperCitizensChangedEventArgs> m_citizensChanged;

        /// <summary>
        /// Event fires when <em>Citizens</em> changes in the <see cref="T:Oca.Occ.Proxies.Agents.OcaGrouperProxy" />.
        /// </summary>
        public event EventHandler<OcaGrouperCitizensChangedEventArgs> CitizensChanged
        {
            // Serialized with every other add and remove on this instance.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_citizensChanged = (EventHandler<OcaGrouperCitizensChangedEventArgs>)Delegate.Combine(m_citizensChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_citizensChanged = (EventHandler<OcaGrouperCitizensChangedEventArgs>)Delegate.Remove(m_citizensChanged, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raises an event named CitizensChanged. Calls to this method can be made by a derived class
        /// of <see cref="T:Oca.Occ.Proxies.Agents.OcaGrouperEventHandler" />.
        /// </summary>
        [CompilerGenerated, SpecialName]
        protected void raise_CitizensChanged(Object value0, OcaGrouperCitizensChangedEventArgs value1)
        {
            // The local copy keeps a concurrent unsubscribe from invalidating the null check.
            EventHandler<OcaGrouperCitizensChangedEventArgs> eventHandler = m_citizensChanged;
            if (null != eventHandler) eventHandler(value0, value1);
        }

        /// <summary>
        /// Backing delegate for EnrollmentsChanged, null while nobody is subscribed.
        /// </summary>
        private EventHandler<OcaGrouperEnrollmentsChangedEventArgs> m_enrollmentsChanged;

        /// <summary>
        /// Event fires when <em>Enrollments</em> changes in the <see cref="T:Oca.Occ.Proxies.Agents.OcaGrouperProxy" />.
        /// </summary>
        public event EventHandler<OcaGrouperEnrollmentsChangedEventArgs> EnrollmentsChanged
        {
            // Serialized with every other add and remove on this instance.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_enrollmentsChanged = (EventHandler<OcaGrouperEnrollmentsChangedEventArgs>)Delegate.Combine(m_enrollmentsChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_enrollmentsChanged = (EventHandler<OcaGrouperEnrollmentsChangedEventArgs>)Delegate.Remove(m_enrollmentsChanged, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raises an event named EnrollmentsChanged. Calls to this method can be made by a derived class
        /// of <see cref="T:Oca.Occ.Proxies.Agents.OcaGrouperEventHandler" />.
        /// </summary>
        [CompilerGenerated, SpecialName]
        protected void raise_EnrollmentsChanged(Object value0, OcaGrouperEnrollmentsChangedEventArgs value1)
        {
            // The local copy keeps a concurrent unsubscribe from invalidating the null check.
            EventHandler<OcaGrouperEnrollmentsChangedEventArgs> eventHandler = m_enrollmentsChanged;
            if (null != eventHandler) eventHandler(value0, value1);
        }

        /// <summary>
        /// StatusChange reports a group index and a citizen index instead of a changed property
        /// value.
        /// </summary>
        private EventHandler<OcaGrouperStatusChangeEventArgs> m_statusChange;

        /// <summary>
        /// Event fires on a <em>StatusChange</em> in the <see cref="T:Oca.Occ.Proxies.Agents.OcaGrouperProxy" />.
        /// </summary>
        public event EventHandler<OcaGrouperStatusChangeEventArgs> StatusChange
        {
            // Serialized with every other add and remove on this instance.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_statusChange = (EventHandler<OcaGrouperStatusChangeEventArgs>)Delegate.Combine(m_statusChange, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_statusChange = (EventHandler<OcaGrouperStatusChangeEventArgs>)Delegate.Remove(m_statusChange, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raises an event named StatusChange. Calls to this method can be made by a derived class
        /// of <see cref="T:Oca.Occ.Proxies.Agents.OcaGrouperEventHandler" />.
        /// </summary>
        [CompilerGenerated, SpecialName]
        protected void raise_StatusChange(Object value0, OcaGrouperStatusChangeEventArgs value1)
        {
            // The local copy keeps a concurrent unsubscribe from invalidating the null check.
            EventHandler<OcaGrouperStatusChangeEventArgs> eventHandler = m_statusChange;
            if (null != eventHandler) eventHandler(value0, value1);
        }

        /// <exclude />
        protected OcaGrouperEventHandler()
        { }

        /// <summary>
        /// Initializes a new instance of an <see cref="OcaGrouperEventHandler" />.
        /// </summary>
        /// <param name="objectNumber">The object number for this event handler instance.</param>
        /// <param name="lockable">Whether or not this event handler can be locked.</param>
        /// <param name="role">The role for this event handler instance.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaGrouperEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        { }

        /// <summary>
        /// Entry point for native event callbacks. It passes the raw native arguments unchanged to
        /// OnActuatorOrSensorChanged, which converts them and raises the event.
        /// </summary>
        internal unsafe void InternalOnActuatorOrSensorChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, [MarshalAs(UnmanagedType.U1)] Boolean actuatorOrSensor, global::OcaPropertyChangeType changeType)
        {
            // The context pointer belongs to the caller and is only meaningful for the length of
            // this call.
            OnActuatorOrSensorChanged(sessionID, context, emitterONo, actuatorOrSensor, changeType);
        }

        /// <summary>
        /// The groups pointer refers to a native list that is only valid for the length of this
        /// call, so any managed copy must be made before returning.
        /// </summary>
        internal unsafe void InternalOnGroupsChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaGrouperProxyOcaGrouperGroupList* groups, global::OcaPropertyChangeType changeType)
        {
            OnGroupsChanged(sessionID, context, emitterONo, groups, changeType);
        }

        /// <summary>
        /// The citizens pointer refers to a native list that is only valid for the length of this
        /// call.
        /// </summary>
        internal unsafe void InternalOnCitizensChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaGrouperProxyOcaGrouperCitizenList* citizens, global::OcaPropertyChangeType changeType)
        {
            OnCitizensChanged(sessionID, context, emitterONo, citizens, changeType);
        }

        /// <summary>
        /// The enrollments pointer refers to a native list that is only valid for the length of
        /// this call.
        /// </summary>
        internal unsafe void InternalOnEnrollmentsChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaGrouperProxyOcaGrouperEnrollmentList* enrollments, global::OcaPropertyChangeType changeType)
        {
            OnEnrollmentsChanged(sessionID, context, emitterONo, enrollments, changeType);
        }

        /// <summary>
        /// Passes the group and citizen indexes as 16-bit values together with the native status
        /// change type.
        /// </summary>
        internal unsafe void InternalOnStatusChange(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, UInt16 groupIndex, UInt16 citizenIndex, global::OcaGrouperStatusChangeType changeType)
        {
            OnStatusChange(sessionID, context, emitterONo, groupIndex, citizenIndex, changeType);
        }
    }
}

namespace Oca.Occ.Proxies.Agents.Events
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::Oca.Occ.DataTypes;
    using global::Oca.Occ.DataTypes.Framework;
    using global::Oca.Occ.DataTypes.EventSubscription;
    using global::Oca.Occ.Proxies.Events;
    using global::Oca.Occ.DataTypes.Library;

    /// <summary>
    /// Contains the arguments for a <em>AccessChanged</em> event.
    /// </summary>
    public sealed class OcaLibraryBaseAccessChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Gets the value of the new setting of the property <see cref='Access' />
        /// as part of the event object.
        /// </summary>
        public OcaLibAccess Access { get { return m_access; } }

        /// <exclude />
        private OcaLibAccess m_access;

        /// <exclude />
        internal OcaLibraryBaseAccessChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaLibAccess access, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // Stores the new access value. The change type is kept by the PropertyChangedEventArgs
            // base.
            m_access = access;
        }
    }

    /// <summary>
    /// Contains the arguments for a <em>LibVolChanged</em> event.
    /// </summary>
    public sealed class OcaLibraryBaseLibVolChangedEventArgs : OcaEventArgs
    {
        /// <summary>
        /// Gets the value of the new setting of the property <see cref='VolumeID' />
        /// as part of the event object.
        /// </summary>
        public OcaLibVolID VolumeID { get { return m_volumeID; } }

        /// <summary>
        /// Gets the value of the new setting of the property <see cref='ChangeType' />
        /// as part of the event object.
        /// </summary>
        public OcaPropertyChangeType ChangeType { get { return m_changeType; } }

        /// <exclude />
        private OcaLibVolID m_volumeID;

        /// <exclude />
        private OcaPropertyChangeType m_changeType;

        /// <exclude />
        internal OcaLibraryBaseLibVolChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaLibVolID volumeID, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo)
        {
            // This class derives from OcaEventArgs rather than PropertyChangedEventArgs, so it
            // keeps its own change type alongside the volume ID.
            m_volumeID = volumeID;
            m_changeType = changeType;
        }
    }

    /// <summary>
    /// Represents the event handler class.
    /// </summary>
    public partial class OcaLibraryBaseEventHandler : OcaAgentEventHandler
    {
        private EventHandler<OcaLibraryBaseAccessChangedEventArgs> m_accessChanged;

        /// <summary>
        /// Event fires when <em>Access</em> changes in the <see cref="T:Oca.Occ.Proxies.Agents.OcaLibraryProxy" />.
        /// </summary>
        public event EventHandler<OcaLibraryBaseAccessChangedEventArgs> AccessChanged
        {
            // Locks on this instance, so AccessChanged and LibVolChanged subscriptions are
            // serialized together.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // The combine creates a new delegate, so a raise in progress keeps using the list
                // it already copied.
                m_accessChanged = (EventHandler<OcaLibraryBaseAccessChangedEventArgs>)Delegate.Combine(m_accessChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_accessChanged = (EventHandler<OcaLibraryBaseAccessChangedEventArgs>)Delegate.Remove(m_accessChanged, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raises an event named AccessChanged. Calls to this method can be made by a derived class
        /// of <see cref="T:Oca.Occ.Proxies.Agents.OcaLibraryBaseEventHandler" />.
        /// </summary>
        [CompilerGenerated, SpecialName]
        protected void raise_AccessChanged(Object value0, OcaLibraryBaseAccessChangedEventArgs value1)
        {
            // The local copy keeps a concurrent unsubscribe from nulling the delegate between the
            // check and the call.
            EventHandler<OcaLibraryBaseAccessChangedEventArgs> eventHandler = m_accessChanged;
            if (null != eventHandler) eventHandler(value0, value1);
        }

        /// <summary>
        /// LibVolChanged reports only the ID of the affected volume, not the volume contents.
        /// </summary>
        private EventHandler<OcaLibraryBaseLibVolChangedEventArgs> m_libVolChanged;

        /// <summary>
        /// Event fires when <em>LibVol</em> changes in the <see cref="T:Oca.Occ.Proxies.Agents.OcaLibraryProxy" />.
        /// </summary>
        public event EventHandler<OcaLibraryBaseLibVolChangedEventArgs> LibVolChanged
        {
            // Serialized with every other add and remove on this instance.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_libVolChanged = (EventHandler<OcaLibraryBaseLibVolChangedEventArgs>)Delegate.Combine(m_libVolChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_libVolChanged = (EventHandler<OcaLibraryBaseLibVolChangedEventArgs>)Delegate.Remove(m_libVolChanged, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raises an event named LibVolChanged. Calls to this method can be made by a derived class
        /// of <see cref="T:Oca.Occ.Proxies.Agents.OcaLibraryBaseEventHandler" />.
        /// </summary>
        [CompilerGenerated, SpecialName]
        protected void raise_LibVolChanged(Object value0, OcaLibraryBaseLibVolChangedEventArgs value1)
        {
            // The local copy keeps a concurrent unsubscribe from nulling the delegate between the
            // check and the call.
            EventHandler<OcaLibraryBaseLibVolChangedEventArgs> eventHandler = m_libVolChanged;
            if (null != eventHandler) eventHandler(value0, value1);
        }

        /// <exclude />
        protected OcaLibraryBaseEventHandler()
        { }

        /// <summary>
        /// Initializes a new instance of an <see cref="OcaLibraryBaseEventHandler" />.
        /// </summary>
        /// <param name="objectNumber">The object number for this event handler instance.</param>
        /// <param name="lockable">Whether or not this event handler can be locked.</param>
        /// <param name="role">The role for this event handler instance.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaLibraryBaseEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        { }

        /// <summary>
        /// Native callback entry point. It forwards the raw arguments to OnAccessChanged, and the
        /// context pointer is valid only during this call.
        /// </summary>
        internal unsafe void InternalOnAccessChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaLibAccess access, global::OcaPropertyChangeType changeType)
        {
            OnAccessChanged(sessionID, context, emitterONo, access, changeType);
        }

        /// <summary>
        /// The volume ID arrives as a raw 32-bit value and is converted to OcaLibVolID later, in
        /// OnLibVolChanged.
        /// </summary>
        internal unsafe void InternalOnLibVolChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, UInt32 volumeID, global::OcaPropertyChangeType changeType)
        {
            OnLibVolChanged(sessionID, context, emitterONo, volumeID, changeType);
        }
    }
}

namespace Oca.Occ.Proxies.Workers.BlockMatrix.Events
{
    using DataTypes;
    using DataTypes.Framework;
    using Workers.Events;
    using System;
    using System.Runtime.CompilerServices;
    using Workers.BlockMatrix;

    /// <summary>
    /// Event handler implementation for block proxy instances.
    /// </summary>
    public partial class OcaBlockEventHandler : OcaWorkerEventHandler
    {
        /// <summary>
        /// Event handler field for <see cref="MembersChanged"/> events.
        /// </summary>
        EventHandler<OcaBlockMembersChangedEventArgs> m_membersChanged;

        /// <summary>
        /// Event handler field for <see cref="SignalPathsChanged"/> events.
        /// </summary>
        EventHandler<OcaBlockSignalPathsChangedEventArgs> m_signalPathsChanged;

        /// <summary>
        /// Event handler field for <see cref="MostRecentParamSetIdentifierChanged"/> events.
        /// </summary>
        EventHandler<OcaBlockMostRecentParamSetIdentifierChangedEventArgs> m_mostRecentParamSetIdentifierChanged;

        /// <summary>
        /// Constructor.
        /// </summary>
        protected OcaBlockEventHandler()
        {
        }

        /// <summary>
        /// Constructs a new instance of an OcaBlockEventHandler with the given property values.
        ///
        /// Use the constructor version that accepts an OCF host interface and
        /// director instance.
        /// </summary>
        /// <param name="objectNumber">Object number value.</param>
        /// <param name="lockable">Lockable value.</param>
        /// <param name="role">Role value.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaBlockEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        {
        }

        /// <summary>
        /// An event that is raised whenever the members property value changes.
        /// </summary>
        public event EventHandler<OcaBlockMembersChangedEventArgs> MembersChanged
        {
            // The add accessor is synchronized on this instance, so concurrent subscribers cannot
            // lose each other's delegate when the field is combined.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate combination builds a new invocation list; raising code that already
                // copied the field keeps the old list.
                m_membersChanged += value;

                // Keeps this wrapper reachable until the subscription is stored, since native code
                // may hold a pointer to it.
                GC.KeepAlive(this);
            }

            // Removal takes the same instance lock as add, so an add and a remove cannot
            // interleave on the field.
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing a delegate that was never added leaves the list unchanged, and removing
                // the last one sets the field to null.
                m_membersChanged -= value;

                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raises the <see cref="MembersChanged"/> event.
        /// </summary>
        [SpecialName]
        protected void raise_MembersChanged(object value0, OcaBlockMembersChangedEventArgs value1)
        {
            // Copying the field first means a concurrent unsubscribe cannot null it between the
            // check and the call.
            var handler = m_membersChanged;

            // With no subscribers the field is null and nothing is raised.
            if (handler != null)
                handler(value0, value1);
        }

        /// <summary>
        /// An event that is raised whenever the signal paths property value changes.
        /// </summary>
        public event EventHandler<OcaBlockSignalPathsChangedEventArgs> SignalPathsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_signalPathsChanged += value;

                GC.KeepAlive(this);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_signalPathsChanged -= value;

                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raises the <see cref="SignalPathsChanged"/> event.
        /// </summary>
        [SpecialName]
        protected void raise_SignalPathsChanged(object value0, OcaBlockSignalPathsChangedEventArgs value1)
        {
            // Local copy guards against the field changing to null after the check.
            var handler = m_signalPathsChanged;

            if (handler != null)
                handler(value0, value1);
        }

        /// <summary>
        /// An event that is raised whenever the most recent param set identifier property value changes.
        /// </summary>
        public event EventHandler<OcaBlockMostRecentParamSetIdentifierChangedEventArgs> MostRecentParamSetIdentifierChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_mostRecentParamSetIdentifierChanged += value;

                GC.KeepAlive(this);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_mostRecentParamSetIdentifierChanged -= value;

                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raises the <see cref="MostRecentParamSetIdentifierChanged"/> event.
        /// </summary>
        [SpecialName]
        protected void raise_MostRecentParamSetIdentifierChanged(object value0, OcaBlockMostRecentParamSetIdentifierChangedEventArgs value1)
        {
            // Same copy-then-check pattern as the other raise methods; handlers run on the
            // caller's thread without the instance lock.
            var handler = m_mostRecentParamSetIdentifierChanged;

            if (handler != null)
                handler(value0, value1);
        }

        //
        // Interlock between "normal" event handling and CPP/CLI property changed handling.
        //

        /// <summary>
        /// Internal method to raise the members changed event.
        /// </summary>
        internal unsafe void InternalOnMembersChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaBlockProxyOcaObjectIdentificationList* members, OcaPropertyChangeType changeType) =>
            OnMembersChanged(sessionID, context, emitterONo, members, changeType);

        /// <summary>
        /// Internal method to raise the signal paths changed event.
        /// </summary>
        internal unsafe void InternalOnSignalPathsChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaBlockProxyOcaUint16_OcaSignalPathMap* signalPaths, OcaPropertyChangeType changeType) =>
            OnSignalPathsChanged(sessionID, context, emitterONo, signalPaths, changeType);

        /// <summary>
        /// Internal method to raise the most recent param set identifier changed event.
        /// </summary>
        internal unsafe void InternalOnMostRecentParamSetIdentifierChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaLibVolIdentifier* mostRecentParamSetIdentifier, OcaPropertyChangeType changeType) =>
            OnMostRecentParamSetIdentifierChanged(sessionID, context, emitterONo, mostRecentParamSetIdentifier, changeType);
    }
}

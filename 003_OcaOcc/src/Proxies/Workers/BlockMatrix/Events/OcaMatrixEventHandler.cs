namespace Oca.Occ.Proxies.Workers.BlockMatrix.Events {
    using DataTypes;
    using DataTypes.BlockMatrix;
    using DataTypes.EventSubscription;
    using DataTypes.Framework;
    using HostInterface.Interfaces;
    using Ocf.Interfaces;
    using Proxies.Events;
    using System;
    using Workers.Events;

    /// <summary>
    /// Encapsulates the event handler for OcaMatrix specific events.
    /// </summary>
    public partial class OcaMatrixEventHandler :
        Workers.Events.OcaWorkerEventHandler {
        /// <summary>
        /// Constructor to prevent direct construction of this class.
        /// </summary>
        protected OcaMatrixEventHandler() { }

        /// <summary>
        /// Create an OCA static subscriber on the controller and bind the callbacks.
        /// </summary>
        /// <param name="objectNumber">The object number of the event handler.</param>
        /// <param name="lockable">Indicates whether the event handler is lockable.</param>
        /// <param name="role">The role of the event handler.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaMatrixEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) :
            this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role) {
        }

        /// <summary>
        /// OnXChanged operation event.
        /// </summary>
        public event EventHandler<OcaMatrixXChangedEventArgs> XChanged;

        /// <summary>
        /// Raise the XChanged event.
        /// </summary>
        /// <param name="value0">The event emitter.</param>
        /// <param name="value1">The event arguments.</param>
        [global::System.Runtime.CompilerServices.SpecialName]
        protected void raise_XChanged(object value0, OcaMatrixXChangedEventArgs value1) {
            // Copying the delegate to a local first means a subscriber removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            EventHandler<OcaMatrixXChangedEventArgs> on_XChanged = this.XChanged;
            // With no subscribers the event is simply dropped and nothing is thrown.
            if (null != on_XChanged) on_XChanged(value0, value1);
        }

        /// <summary>
        /// OnYChanged operation event.
        /// </summary>
        public event EventHandler<OcaMatrixYChangedEventArgs> YChanged;

        /// <summary>
        /// Raise the YChanged event.
        /// </summary>
        /// <param name="value0">The event emitter.</param>
        /// <param name="value1">The event arguments.</param>
        [global::System.Runtime.CompilerServices.SpecialName]
        protected void raise_YChanged(object value0, OcaMatrixYChangedEventArgs value1) {
            // Same local-copy pattern as XChanged, so the null check and the call see the same
            // delegate.
            EventHandler<OcaMatrixYChangedEventArgs> on_YChanged = this.YChanged;
            // With no subscribers the event is dropped without error.
            if (null != on_YChanged) on_YChanged(value0, value1);
        }

        /// <summary>
        /// OnXSizeChanged operation event.
        /// </summary>
        public event EventHandler<OcaMatrixXSizeChangedEventArgs> XSizeChanged;

        /// <summary>
        /// Raise the XSizeChanged event.
        /// </summary>
        /// <param name="value0">The event emitter.</param>
        /// <param name="value1">The event arguments.</param>
        [global::System.Runtime.CompilerServices.SpecialName]
        protected void raise_XSizeChanged(object value0, OcaMatrixXSizeChangedEventArgs value1) {
            // The local copy keeps the null check and the call working on one snapshot of the
            // subscriber list.
            EventHandler<OcaMatrixXSizeChangedEventArgs> on_XSizeChanged = this.XSizeChanged;
            // With no subscribers the size change is not reported and nothing is thrown.
            if (null != on_XSizeChanged) on_XSizeChanged(value0, value1);
        }

        /// <summary>
        /// OnYSizeChanged operation event.
        /// </summary>
        public event EventHandler<OcaMatrixYSizeChangedEventArgs> YSizeChanged;

        /// <summary>
        /// Raise the YSizeChanged event.
        /// </summary>
        /// <param name="value0">The event emitter.</param>
        /// <param name="value1">The event arguments.</param>
        [global::System.Runtime.CompilerServices.SpecialName]
        protected void raise_YSizeChanged(object value0, OcaMatrixYSizeChangedEventArgs value1) {
            // The local copy keeps the null check and the call working on one snapshot of the
            // subscriber list.
            EventHandler<OcaMatrixYSizeChangedEventArgs> on_YSizeChanged = this.YSizeChanged;
            // With no subscribers the size change is not reported and nothing is thrown.
            if (null != on_YSizeChanged) on_YSizeChanged(value0, value1);
        }

        /// <summary>
        /// OnMembersChanged operation event.
        /// </summary>
        public event EventHandler<OcaMatrixMembersChangedEventArgs> MembersChanged;

        /// <summary>
        /// Raise the MembersChanged event.
        /// </summary>
        /// <param name="value0">The event emitter.</param>
        /// <param name="value1">The event arguments.</param>
        [global::System.Runtime.CompilerServices.SpecialName]
        protected void raise_MembersChanged(object value0, OcaMatrixMembersChangedEventArgs value1) {
            // The local copy keeps the null check and the call working on one snapshot of the
            // subscriber list.
            EventHandler<OcaMatrixMembersChangedEventArgs> on_MembersChanged = this.MembersChanged;
            // With no subscribers the member change is dropped without error.
            if (null != on_MembersChanged) on_MembersChanged(value0, value1);
        }

        /// <summary>
        /// OnProxyChanged operation event.
        /// </summary>
        public event EventHandler<OcaMatrixProxyChangedEventArgs> ProxyChanged;

        /// <summary>
        /// Raise the ProxyChanged event.
        /// </summary>
        /// <param name="value0">The event emitter.</param>
        /// <param name="value1">The event arguments.</param>
        [global::System.Runtime.CompilerServices.SpecialName]
        protected void raise_ProxyChanged(object value0, OcaMatrixProxyChangedEventArgs value1) {
            // The local copy keeps the null check and the call working on one snapshot of the
            // subscriber list.
            EventHandler<OcaMatrixProxyChangedEventArgs> on_ProxyChanged = this.ProxyChanged;
            // With no subscribers the proxy change is dropped without error.
            if (null != on_ProxyChanged) on_ProxyChanged(value0, value1);
        }

        /// <summary>
        /// OnPortsPerRowChanged operation event.
        /// </summary>
        public event EventHandler<OcaMatrixPortsPerRowChangedEventArgs> PortsPerRowChanged;

        /// <summary>
        /// Raise the PortsPerRowChanged event.
        /// </summary>
        /// <param name="value0">The event emitter.</param>
        /// <param name="value1">The event arguments.</param>
        [global::System.Runtime.CompilerServices.SpecialName]
        protected void raise_PortsPerRowChanged(object value0, OcaMatrixPortsPerRowChangedEventArgs value1) {
            // The local copy keeps the null check and the call working on one snapshot of the
            // subscriber list.
            EventHandler<OcaMatrixPortsPerRowChangedEventArgs> on_PortsPerRowChanged = this.PortsPerRowChanged;
            // With no subscribers the change is dropped without error.
            if (null != on_PortsPerRowChanged) on_PortsPerRowChanged(value0, value1);
        }

        /// <summary>
        /// OnPortsPerColumnChanged operation event.
        /// </summary>
        public event EventHandler<OcaMatrixPortsPerColumnChangedEventArgs> PortsPerColumnChanged;

        /// <summary>
        /// Raise the PortsPerColumnChanged event.
        /// </summary>
        /// <param name="value0">The event emitter.</param>
        /// <param name="value1">The event arguments.</param>
        [global::System.Runtime.CompilerServices.SpecialName]
        protected void raise_PortsPerColumnChanged(object value0, OcaMatrixPortsPerColumnChangedEventArgs value1) {
            // The local copy keeps the null check and the call working on one snapshot of the
            // subscriber list.
            EventHandler<OcaMatrixPortsPerColumnChangedEventArgs> on_PortsPerColumnChanged = this.PortsPerColumnChanged;
            // With no subscribers the change is dropped without error.
            if (null != on_PortsPerColumnChanged) on_PortsPerColumnChanged(value0, value1);
        }

        /// <summary>
        /// Handle the native XChanged event.
        /// </summary>
        /// <param name="sessionID">The datamodel session ID this event refers to.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The event emitter.</param>
        /// <param name="x">The new x.</param>
        /// <param name="changeType">The type of the event (change).</param>
        internal unsafe void InternalOnXChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort* x, global::OcaPropertyChangeType changeType) {
            // The native pointers are forwarded as they are, with no null check or copy at this
            // level, so the receiving method must handle them.
            this.OnXChanged(sessionID, context, emitterONo, x, changeType);
        }

        /// <summary>
        /// Handle the native YChanged event.
        /// </summary>
        /// <param name="sessionID">The datamodel session ID this event refers to.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The event emitter.</param>
        /// <param name="y">The new y.</param>
        /// <param name="changeType">The type of the event (change).</param>
        internal unsafe void InternalOnYChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort* y, global::OcaPropertyChangeType changeType) {
            // The native pointers are forwarded unchanged, and no null check is done here.
            this.OnYChanged(sessionID, context, emitterONo, y, changeType);
        }

        /// <summary>
        /// Handle the native XSizeChanged event.
        /// </summary>
        /// <param name="sessionID">The datamodel session ID this event refers to.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The event emitter.</param>
        /// <param name="xSize">The new xSize.</param>
        /// <param name="changeType">The type of the event (change).</param>
        internal unsafe void InternalOnXSizeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort* xSize, global::OcaPropertyChangeType changeType) {
            // The native pointers are forwarded unchanged, and no null check is done here.
            this.OnXSizeChanged(sessionID, context, emitterONo, xSize, changeType);
        }

        /// <summary>
        /// Handle the native YSizeChanged event.
        /// </summary>
        /// <param name="sessionID">The datamodel session ID this event refers to.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The event emitter.</param>
        /// <param name="ySize">The new ySize.</param>
        /// <param name="changeType">The type of the event (change).</param>
        internal unsafe void InternalOnYSizeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort* ySize, global::OcaPropertyChangeType changeType) {
            // The native pointers are forwarded unchanged, and no null check is done here.
            this.OnYSizeChanged(sessionID, context, emitterONo, ySize, changeType);
        }

        /// <summary>
        /// Handle the native MembersChanged event.
        /// </summary>
        /// <param name="sessionID">The datamodel session ID this event refers to.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The event emitter.</param>
        /// <param name="members">The new members.</param>
        /// <param name="changeType">The type of the event (change).</param>
        internal unsafe void InternalOnMembersChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaList<global::OcaBlockMatrixMember>* members, global::OcaPropertyChangeType changeType) {
            // The native member list pointer is forwarded unchanged, so the receiver has to
            // convert it while the native list is still valid.
            this.OnMembersChanged(sessionID, context, emitterONo, members, changeType);
        }

        /// <summary>
        /// Handle the native ProxyChanged event.
        /// </summary>
        /// <param name="sessionID">The datamodel session ID this event refers to.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The event emitter.</param>
        /// <param name="proxy">The new proxy.</param>
        /// <param name="changeType">The type of the event (change).</param>
        internal unsafe void InternalOnProxyChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, uint proxy, global::OcaPropertyChangeType changeType) {
            // The proxy object number arrives by value, not as a pointer, unlike x and y.
            this.OnProxyChanged(sessionID, context, emitterONo, proxy, changeType);
        }

        /// <summary>
        /// Handle the native PortsPerRowChanged event.
        /// </summary>
        /// <param name="sessionID">The datamodel session ID this event refers to.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The event emitter.</param>
        /// <param name="portsPerRow">The new portsPerRow.</param>
        /// <param name="changeType">The type of the event (change).</param>
        internal unsafe void InternalOnPortsPerRowChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, byte portsPerRow, global::OcaPropertyChangeType changeType) {
            // The ports-per-row count arrives by value as a byte.
            this.OnPortsPerRowChanged(sessionID, context, emitterONo, portsPerRow, changeType);
        }

        /// <summary>
        /// Handle the native PortsPerColumnChanged event.
        /// </summary>
        /// <param name="sessionID">The datamodel session ID this event refers to.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The event emitter.</param>
        /// <param name="portsPerColumn">The new portsPerColumn.</param>
        /// <param name="changeType">The type of the event (change).</param>
        internal unsafe void InternalOnPortsPerColumnChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, byte portsPerColumn, global::OcaPropertyChangeType changeType) {
            // The ports-per-column count arrives by value as a byte.
            this.OnPortsPerColumnChanged(sessionID, context, emitterONo, portsPerColumn, changeType);
        }
    }
}

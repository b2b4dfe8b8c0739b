/*
** Version: 3.0.0.0
*/

using System;

namespace Ixdalin.Omneo.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Agents.Events;
    using Oca.Occ.Proxies.Events;
    using Oca.Ocf.Interfaces;
    using Ixdalin.Omneo.DataTypes;
    using Ixdalin.Omneo.DataTypes.Network;

    /// <summary>
    /// The Ixlato manual transmit flow deleted event data. This event occurs when a Ixlato flow has been deleted
    /// on the device.
    /// </summary>
    public sealed class OmneoNetworkIxlatoManualTxFlowDeletedEventArgs : OcaEventArgs
    {
        #region Private data

        /// <summary>
        /// Set once by the constructor and never reassigned, so every subscriber to one
        /// notification sees the same flow value.
        /// </summary>
        private OmneoNetworkIxlatoFlow m_deletedFlow;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the deleted flow.
        /// </summary>
        public OmneoNetworkIxlatoFlow DeletedFlow
        {
            // Returns the flow exactly as the notification handed it over; no copy is made here.
            get { return m_deletedFlow; }
        }

        #endregion

        #region Internal constructors

        /// <summary>
        /// Internal so that only the event handler can build these arguments from a device
        /// notification; subscribers only read them.
        /// </summary>
        internal OmneoNetworkIxlatoManualTxFlowDeletedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OmneoNetworkIxlatoFlow deletedFlow) : base(sessionID, context, emitterONo)
        {
            // Stored as given, with no null or range check.
            m_deletedFlow = deletedFlow;
        }

        #endregion
    }

    /// <summary>
    /// The Ixlato manual receive flow added event data. This event occurs when a Ixlato flow has been created
    /// or updated on the device.
    /// </summary>
    public sealed class OmneoNetworkIxlatoManualRxFlowAddedEventArgs : OcaEventArgs
    {
        #region Private data

        /// <summary>
        /// Set once by the constructor and never reassigned; the same value covers both a newly
        /// created and an updated flow.
        /// </summary>
        private OmneoNetworkIxlatoFlow m_addedFlow;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the added flow.
        /// </summary>
        public OmneoNetworkIxlatoFlow AddedFlow
        {
            // Returns the stored flow as is; no copy is made here.
            get { return m_addedFlow; }
        }

        #endregion

        #region Internal constructors

        internal OmneoNetworkIxlatoManualRxFlowAddedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OmneoNetworkIxlatoFlow addedFlow) : base(sessionID, context, emitterONo)
        {
            // Stored as given, with no null or range check.
            m_addedFlow = addedFlow;
        }

        #endregion
    }

    /// <summary>
    /// The Omneo Ixlato network event data handler class. This event handler is an implementation of the <see cref="OcaNetworkIxlatoEventHandler"/>
    /// class.
    /// </summary>
    public partial class OmneoNetworkIxlatoEventHandler : OcaNetworkIxlatoEventHandler
    {
        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="OmneoNetworkIxlatoEventHandler"/> class from being created. This is
        /// necessary to ensure that the constructor is not used intentionally or otherwise to create new proxy instances.
        /// </summary>
        protected OmneoNetworkIxlatoEventHandler() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OmneoNetworkIxlatoEventHandler"/> class.
        /// </summary>
        /// <param name="objectNumber">The object number.</param>
        /// <param name="lockable">The initial lockable state.</param>
        /// <param name="role">The role string.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OmneoNetworkIxlatoEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
        {
        }

        #endregion

        /// <summary>
        /// Occurs when the direct flows property changes on the specified object.
        /// </summary>
        public new event EventHandler<OmneoNetworkIxlatoDirectFlowsChangedEventArgs> DirectFlowsChanged;

        /// <summary>
        /// Raises the direct flows changed event on this object.
        /// </summary>
        /// <param name="value0">The event source.</param>
        /// <param name="value1">The event data.</param>
        [System.Runtime.CompilerServices.SpecialName]
        protected new void raise_DirectFlowsChanged(object value0, OmneoNetworkIxlatoDirectFlowsChangedEventArgs value1)
        {
            // Copy the delegate to a local first, so a subscriber removing itself on another
            // thread between the null check and the call cannot cause a NullReferenceException.
            EventHandler<OmneoNetworkIxlatoDirectFlowsChangedEventArgs> dirFlowsChangedHandler = DirectFlowsChanged;

            // With no subscribers the notification is simply dropped; nothing is queued for later
            // subscribers.
            if (dirFlowsChangedHandler == null)
            {
                return;
            }

            // Subscribers run on the calling thread in subscription order, and an exception from
            // one stops the rest and reaches the caller.
            dirFlowsChangedHandler(value0, value1);
        }

        /// <summary>
        /// Occurs when the rx frames per packet property changes on the specified object.
        /// </summary>
        public new event EventHandler<OmneoNetworkIxlatoRxFramesPerPacketChangedEventArgs> RxFramesPerPacketChanged;

        /// <summary>
        /// Raises the rx frames per packet changed event on this object.
        /// </summary>
        /// <param name="value0">The event source.</param>
        /// <param name="value1">The event data.</param>
        [System.Runtime.CompilerServices.SpecialName]
        protected new void raise_RxFramesPerPacketChanged(object value0, OmneoNetworkIxlatoRxFramesPerPacketChangedEventArgs value1)
        {
            // Same local-copy pattern as the other raise methods, so an unsubscribe racing with
            // the call cannot cause a null dereference.
            EventHandler<OmneoNetworkIxlatoRxFramesPerPacketChangedEventArgs> rxFramesPerPacketChangedHandler = RxFramesPerPacketChanged;

            // With no subscribers the change is dropped without error.
            if (rxFramesPerPacketChangedHandler == null)
            {
                return;
            }

            rxFramesPerPacketChangedHandler(value0, value1);
        }

        /// <summary>
        /// Occurs when the tx frames per packet property changes on the specified object.
        /// </summary>
        public new event EventHandler<OmneoNetworkIxlatoTxFramesPerPacketChangedEventArgs> TxFramesPerPacketChanged;

        /// <summary>
        /// Raises the tx frames per packet changed event on this object.
        /// </summary>
        /// <param name="value0">The event source.</param>
        /// <param name="value1">The event data.</param>
        [System.Runtime.CompilerServices.SpecialName]
        protected new void raise_TxFramesPerPacketChanged(object value0, OmneoNetworkIxlatoTxFramesPerPacketChangedEventArgs value1)
        {
            // Read the field once, so the check and the call use the same delegate list.
            EventHandler<OmneoNetworkIxlatoTxFramesPerPacketChangedEventArgs> txFramesPerPacketChangedHandler = TxFramesPerPacketChanged;

            // With no subscribers the change is dropped without error.
            if (txFramesPerPacketChangedHandler == null)
            {
                return;
            }

            txFramesPerPacketChangedHandler(value0, value1);
        }

        /// <summary>
        /// Occurs when the tx latency property changes on the specified object.
        /// </summary>
        public new event EventHandler<OmneoNetworkIxlatoTxLatencyChangedEventArgs> TxLatencyChanged;

        /// <summary>
        /// Raises the tx latency changed event on this object.
        /// </summary>
        /// <param name="value0">The event source.</param>
        /// <param name="value1">The event data.</param>
        [System.Runtime.CompilerServices.SpecialName]
        protected new void raise_TxLatencyChanged(object value0, OmneoNetworkIxlatoTxLatencyChangedEventArgs value1)
        {
            // Local copy keeps the check and the call consistent if subscribers change
            // concurrently.
            EventHandler<OmneoNetworkIxlatoTxLatencyChangedEventArgs> txLatencyChangedHandler = TxLatencyChanged;

            // With no subscribers the latency change is dropped.
            if (txLatencyChangedHandler == null)
            {
                return;
            }

            txLatencyChangedHandler(value0, value1);
        }

        /// <summary>
        /// Occurs when the local flows property changes on the specified object. This event occurs when there
        /// has been an active change in a local Ixlato flow to or from the device.
        /// </summary>
        public new event EventHandler<OmneoNetworkIxlatoLocalFlowsChangedEventArgs> LocalFlowsChanged;

        /// <summary>
        /// Raises the local flows changed event on this object.
        /// </summary>
        /// <param name="value0">The event source.</param>
        /// <param name="value1">The event data.</param>
        [System.Runtime.CompilerServices.SpecialName]
        protected new void raise_LocalFlowsChanged(object value0, OmneoNetworkIxlatoLocalFlowsChangedEventArgs value1)
        {
            // Local copy keeps the check and the call consistent if subscribers change
            // concurrently.
            EventHandler<OmneoNetworkIxlatoLocalFlowsChangedEventArgs> localFlowsChangedHandler = LocalFlowsChanged;

            // With no subscribers the change is dropped.
            if (localFlowsChangedHandler == null)
            {
                return;
            }

            localFlowsChangedHandler(value0, value1);
        }

        /// <summary>
        /// Occurs when the audio line input mux property changes on the specified object.
        /// </summary>
        public new event EventHandler<OmneoNetworkIxlatoAudioLineInputMuxChangedEventArgs> AudioLineInputMuxChanged;

        /// <summary>
        /// Raises the audio line input mux changed event on this object.
        /// </summary>
        /// <param name="value0">The event source.</param>
        /// <param name="value1">The event data.</param>
        [System.Runtime.CompilerServices.SpecialName]
        protected new void raise_AudioLineInputMuxChanged(object value0, OmneoNetworkIxlatoAudioLineInputMuxChangedEventArgs value1)
        {
            // Local copy keeps the check and the call consistent if subscribers change
            // concurrently.
            EventHandler<OmneoNetworkIxlatoAudioLineInputMuxChangedEventArgs> audioLineInputMuxChangedHandler = AudioLineInputMuxChanged;

            // With no subscribers the mux change is dropped.
            if (audioLineInputMuxChangedHandler == null)
            {
                return;
            }

            audioLineInputMuxChangedHandler(value0, value1);
        }

        /// <summary>
        /// Occurs when the receive errors property changes on the specified object.
        /// </summary>
        public new event EventHandler<OmneoNetworkIxlatoReceiveErrorsEventArgs> ReceiveErrors;

        /// <summary>
        /// Raises the receive errors event on this object.
        /// </summary>
        /// <param name="value0">The event source.</param>
        /// <param name="value1">The event data.</param>
        [System.Runtime.CompilerServices.SpecialName]
        protected new void raise_ReceiveErrors(object value0, OmneoNetworkIxlatoReceiveErrorsEventArgs value1)
        {
            // Local copy keeps the check and the call consistent if subscribers change
            // concurrently.
            EventHandler<OmneoNetworkIxlatoReceiveErrorsEventArgs> receiveErrorsHandler = ReceiveErrors;

            // With no subscribers the error report is dropped, so errors raised before anyone
            // subscribes are not seen later.
            if (receiveErrorsHandler == null)
            {
                return;
            }

            receiveErrorsHandler(value0, value1);
        }

        /// <summary>
        /// Occurs when a manual transmit flow has been deleted on the specified object.
        /// </summary>
        public event EventHandler<OmneoNetworkIxlatoManualTxFlowDeletedEventArgs> ManualTxFlowDeleted;

        /// <summary>
        /// Raises the manual transmit flow deleted event on this object.
        /// </summary>
        /// <param name="value0">The event source.</param>
        /// <param name="value1">The event data.</param>
        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_ManualTxFlowDeleted(object value0, OmneoNetworkIxlatoManualTxFlowDeletedEventArgs value1)
        {
            // This event is new to this class, not a hiding member, but it uses the same
            // local-copy pattern.
            EventHandler<OmneoNetworkIxlatoManualTxFlowDeletedEventArgs> manualTxFlowDeletedHandler = ManualTxFlowDeleted;

            // With no subscribers the deletion notice is dropped.
            if (manualTxFlowDeletedHandler == null)
            {
                return;
            }

            manualTxFlowDeletedHandler(value0, value1);
        }

        /// <summary>
        /// Occurs when a manual receive flow has been added on the specified object.
        /// </summary>
        public event EventHandler<OmneoNetworkIxlatoManualRxFlowAddedEventArgs> ManualRxFlowAdded;

        /// <summary>
        /// Raises the manual receive flow addded event on this object.
        /// </summary>
        /// <param name="value0">The event source.</param>
        /// <param name="value1">The event data.</param>
        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_ManualRxFlowAdded(object value0, OmneoNetworkIxlatoManualRxFlowAddedEventArgs value1)
        {
            // Local copy keeps the check and the call consistent if subscribers change
            // concurrently.
            EventHandler<OmneoNetworkIxlatoManualRxFlowAddedEventArgs> manualRxFlowAddedHandler = ManualRxFlowAdded;

            // With no subscribers the notice is dropped.
            if (manualRxFlowAddedHandler == null)
            {
                return;
            }

            manualRxFlowAddedHandler(value0, value1);
        }

        /// <summary>
        /// This method is intended to only be used internally by OCF.
        /// </summary>
        /// <param name="sessionID">The current session id.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The emitter object number.</param>
        /// <param name="flows">The direct flows property.</param>
        /// <param name="changeType">The type of change that occurred.</param>
        internal unsafe void InternalOnDirectFlowsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OmneoNetworkIxlatoProxyOcaUint16_OmneoNetworkIxlatoFlowMap* flows, OcaPropertyChangeType changeType)
        {
            // Takes raw native pointers that are valid only for the length of this call, so the
            // data must be read during the call and never kept.
            OnDirectFlowsChanged(sessionID, context, emitterONo, flows, changeType);
        }

        /// <summary>
        /// This method is intended to only be used internally by OCF.
        /// </summary>
        /// <param name="sessionID">The current session id.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The emitter object number.</param>
        /// <param name="rxFramesPerPacket">The rx frames per packet property.</param>
        /// <param name="changeType">The type of change that occurred.</param>
        internal unsafe void InternalOnRxFramesPerPacketChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, UInt16 rxFramesPerPacket, OcaPropertyChangeType changeType)
        {
            // The frame count arrives by value, so unlike the pointer arguments it does not depend
            // on native memory lifetime.
            OnRxFramesPerPacketChanged(sessionID, context, emitterONo, rxFramesPerPacket, changeType);
        }

        /// <summary>
        /// This method is intended to only be used internally by OCF.
        /// </summary>
        /// <param name="sessionID">The current session id.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The emitter object number.</param>
        /// <param name="txFramesPerPacket">The tx frames per packet property.</param>
        /// <param name="changeType">The type of change that occurred.</param>
        internal unsafe void InternalOnTxFramesPerPacketChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, UInt16 txFramesPerPacket, OcaPropertyChangeType changeType)
        {
            // Passes the native notification on unchanged; converting it to managed event data
            // happens in the called method.
            OnTxFramesPerPacketChanged(sessionID, context, emitterONo, txFramesPerPacket, changeType);
        }

        /// <summary>
        /// This method is intended to only be used internally by OCF.
        /// </summary>
        /// <param name="sessionID">The current session id.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The emitter object number.</param>
        /// <param name="txlatency">The tx latency property.</param>
        /// <param name="changeType">The type of change that occurred.</param>
        internal unsafe void InternalOnTxLatencyChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float txlatency, OcaPropertyChangeType changeType)
        {
            // Latency arrives as a plain float; no unit conversion or range check is done here.
            OnTxLatencyChanged(sessionID, context, emitterONo, txlatency, changeType);
        }

        /// <summary>
        /// This method is intended to only be used internally by OCF.
        /// </summary>
        /// <param name="sessionID">The current session id.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The emitter object number.</param>
        /// <param name="flows">The local flows property.</param>
        /// <param name="changeType">The type of change that occurred.</param>
        internal unsafe void InternalOnLocalFlowsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OmneoNetworkIxlatoProxyOcaUint16_OmneoNetworkIxlatoLocalFlowMap* flows, OcaPropertyChangeType changeType)
        {
            // The flows pointer refers to native memory that is valid only during this call.
            OnLocalFlowsChanged(sessionID, context, emitterONo, flows, changeType);
        }

        /// <summary>
        /// This method is intended to only be used internally by OCF.
        /// </summary>
        /// <param name="sessionID">The current session id.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The emitter object number.</param>
        /// <param name="mux">The audio line input mux property.</param>
        /// <param name="changeType">The type of change that occurred.</param>
        internal unsafe void InternalOnAudioLineInputMuxChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OmneoAudioLineInputMux mux, OcaPropertyChangeType changeType)
        {
            // Passes the mux value through unchanged.
            OnAudioLineInputMuxChanged(sessionID, context, emitterONo, mux, changeType);
        }

        /// <summary>
        /// This method is intended to only be used internally by OCF.
        /// </summary>
        /// <param name="sessionID">The current session id.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The emitter object number.</param>
        /// <param name="receiveErrors">The receive errors property.</param>
        internal unsafe void InternalOnReceiveErrors(ushort sessionID, global::OcaBlob* context, uint emitterONo, NativeObjectNumberList* receiveErrors)
        {
            // The object number list is native and valid only during this call; it must be copied
            // into managed form before the event is raised.
            OnReceiveErrors(sessionID, context, emitterONo, receiveErrors);
        }

        /// <summary>
        /// This method is intended to only be used internally by OCF.
        /// </summary>
        /// <param name="sessionID">The current session id.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The emitter object number.</param>
        /// <param name="deletedFlow">The deleted flow.</param>
        internal unsafe void InternalOnManualTxFlowDeleted(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OmneoNetworkIxlatoFlow* deletedFlow)
        {
            // The flow arrives by pointer and must be copied out before the event arguments are
            // built.
            OnManualTxFlowDeleted(sessionID, context, emitterONo, deletedFlow);
        }

        /// <summary>
        /// This method is intended to only be used internally by OCF.
        /// </summary>
        /// <param name="sessionID">The current session id.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The emitter object number.</param>
        /// <param name="addedFlow">The addded flow.</param>
        internal unsafe void InternalOnManualRxFlowAdded(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OmneoNetworkIxlatoFlow* addedFlow)
        {
            // The flow arrives by pointer; the same copy-before-use rule applies as for deleted
            // flows.
            OnManualRxFlowAdded(sessionID, context, emitterONo, addedFlow);
        }
    }
}

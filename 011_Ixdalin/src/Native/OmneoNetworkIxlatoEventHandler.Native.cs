/*
 * Declares the handle structs for Ixlato flow-map event payloads and the native callbacks of the
 * Ixlato event handler. Each On… method receives one property-change or notification event from
 * the native side. It passes that event on to OcaEventRaise.Raise under a fixed event name.
 * Pointer arguments such as the context, flow maps, object-number lists and single flows are
 * passed on as IntPtr and are not dereferenced here.
 */
using System;

/// <summary>Maps flow ID -> flow of the Ixlato flow events (model: KeyValuePair&lt;object, object&gt;[] of uint16 and flow model).</summary>
internal struct OmneoNetworkIxlatoProxyOcaUint16_OmneoNetworkIxlatoFlowMap { internal IntPtr Model; }
/// <summary>
/// Like the flow map above, this struct holds only a Model handle, and the local-flow events pass
/// it on as an IntPtr.
/// </summary>
internal struct OmneoNetworkIxlatoProxyOcaUint16_OmneoNetworkIxlatoLocalFlowMap { internal IntPtr Model; }

namespace Ixdalin.Omneo.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Ixdalin.Omneo.DataTypes.Network;

    public partial class OmneoNetworkIxlatoEventHandler
    {
        public OmneoNetworkIxlatoEventHandler(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role)
        {
            // Called once per construction, after the base constructor has returned; the other
            // event handlers here and the network's SetCurrentDeviceType make the same call.
            OmneoMethodIDs.Ensure();
        }

        /// <summary>
        /// The event name string is what ties this callback to its managed event, so it must match
        /// exactly; the map pointer is cast to IntPtr and not read here.
        /// </summary>
        private unsafe void OnDirectFlowsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OmneoNetworkIxlatoProxyOcaUint16_OmneoNetworkIxlatoFlowMap* flows, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "DirectFlowsChanged", sessionID, (IntPtr)context, emitterONo, (IntPtr)flows, changeType);
        private unsafe void OnRxFramesPerPacketChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort rxFramesPerPacket, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "RxFramesPerPacketChanged", sessionID, (IntPtr)context, emitterONo, rxFramesPerPacket, changeType);
        private unsafe void OnTxFramesPerPacketChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort txFramesPerPacket, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "TxFramesPerPacketChanged", sessionID, (IntPtr)context, emitterONo, txFramesPerPacket, changeType);
        private unsafe void OnTxLatencyChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float txLatency, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "TxLatencyChanged", sessionID, (IntPtr)context, emitterONo, txLatency, changeType);
        private unsafe void OnLocalFlowsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OmneoNetworkIxlatoProxyOcaUint16_OmneoNetworkIxlatoLocalFlowMap* flows, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "LocalFlowsChanged", sessionID, (IntPtr)context, emitterONo, (IntPtr)flows, changeType);
        /// <summary>
        /// The mux arrives as the native byte enum and goes to Raise as that enum, without
        /// conversion to a managed type.
        /// </summary>
        private unsafe void OnAudioLineInputMuxChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OmneoAudioLineInputMux mux, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "AudioLineInputMuxChanged", sessionID, (IntPtr)context, emitterONo, mux, changeType);
        /// <summary>
        /// This notification and the two flow events below carry no change type, so Raise gets one
        /// argument fewer.
        /// </summary>
        private unsafe void OnReceiveErrors(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::NativeObjectNumberList* receiveErrors)
            => OcaEventRaise.Raise(this, "ReceiveErrors", sessionID, (IntPtr)context, emitterONo, (IntPtr)receiveErrors);
        private unsafe void OnManualTxFlowDeleted(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OmneoNetworkIxlatoFlow* deletedFlow)
            => OcaEventRaise.Raise(this, "ManualTxFlowDeleted", sessionID, (IntPtr)context, emitterONo, (IntPtr)deletedFlow);
        private unsafe void OnManualRxFlowAdded(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OmneoNetworkIxlatoFlow* addedFlow)
            => OcaEventRaise.Raise(this, "ManualRxFlowAdded", sessionID, (IntPtr)context, emitterONo, (IntPtr)addedFlow);
    }
}

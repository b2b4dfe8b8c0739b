/*
 * Connects the managed ST 2110 media transport network proxy and event handler to native calls.
 * The proxy constructor creates the native proxy. NativeMethods32 maps each Set and EndSet entry
 * to OcaProxyNative.Call or End with the ST 2110 class ID and the method name, unwrapping OCA
 * value types to primitives. The event handler's On callbacks each raise one named change event
 * with the boxed new value through a shared Raise helper.
 */
using System;

internal struct OmneoMediaTransportNetworkSt2110Proxy
{
    internal IntPtr Model;
}

namespace Ixdalin.Omneo
{
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoMediaTransportNetworkSt2110Proxy
    {
        public unsafe OmneoMediaTransportNetworkSt2110Proxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            // A failed constructor hands no object back to dispose, so the base is disposed here
            // and throw; rethrows with the original stack trace.
            try
            {
                Native = OmneoAgentProxyNative.New<global::OmneoMediaTransportNetworkSt2110Proxy>(controller, sessionID, targetONo);
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        private static unsafe class NativeMethods32
        {
            /// <summary>
            /// Every Set entry funnels here with the ST 2110 class ID; the arguments enter the
            /// params array in the order given.
            /// </summary>
            private static OcaStatus Set(void* p, string method, params object[] args) { return OcaProxyNative.Call(p, OmneoMethodIDs.MediaTransportNetworkSt2110, method, args); }
            /// <summary>
            /// Converts the OCA handle to uint before finishing the call.
            /// </summary>
            private static OcaStatus End(void* p, OcaUint32 handle) { return OcaProxyNative.End(p, (uint)handle); }

            /// <summary>
            /// Each OCA wrapper is converted to its primitive before boxing, so the call receives
            /// bool, uint or ushort values.
            /// </summary>
            internal static OcaStatus OmneoMediaTransportNetworkSt2110Proxy_SetSt2110Enabled(void* p, OcaBoolean enabled) { return Set(p, "SetSt2110Enabled", (bool)enabled); }
            internal static OcaStatus OmneoMediaTransportNetworkSt2110Proxy_SetAddressPrefix(void* p, OcaUint32 prefix) { return Set(p, "SetAddressPrefix", (uint)prefix); }
            internal static OcaStatus OmneoMediaTransportNetworkSt2110Proxy_SetDestinationPort(void* p, OcaUint16 port) { return Set(p, "SetDestinationPort", (ushort)port); }
            internal static OcaStatus OmneoMediaTransportNetworkSt2110Proxy_SetTransmitFlowPacketTime(void* p, OcaUint16 framesPerPacket) { return Set(p, "SetTransmitFlowPacketTime", (ushort)framesPerPacket); }
            internal static OcaStatus OmneoMediaTransportNetworkSt2110Proxy_SetReceiveLatency(void* p, OcaUint32 latency) { return Set(p, "SetReceiveLatency", (uint)latency); }

            internal static OcaStatus OmneoMediaTransportNetworkSt2110Proxy_SetMultiple(void* p, OcaParameterMask mask, OcaUint32 prefix, OcaUint16 port, OcaUint16 framesPerPacket, OcaUint32 latency)
            {
                // The mask is passed as the OcaParameterMask itself, while the four values are
                // unwrapped in the order prefix, port, packet time, latency.
                return Set(p, "SetMultiple", mask, (uint)prefix, (ushort)port, (ushort)framesPerPacket, (uint)latency);
            }

            /// <summary>
            /// All End entries share one implementation and differ only in name.
            /// </summary>
            internal static OcaStatus OmneoMediaTransportNetworkSt2110Proxy_EndSetSt2110Enabled(void* p, OcaUint32 handle) { return End(p, handle); }
            internal static OcaStatus OmneoMediaTransportNetworkSt2110Proxy_EndSetAddressPrefix(void* p, OcaUint32 handle) { return End(p, handle); }
            internal static OcaStatus OmneoMediaTransportNetworkSt2110Proxy_EndSetDestinationPort(void* p, OcaUint32 handle) { return End(p, handle); }
            internal static OcaStatus OmneoMediaTransportNetworkSt2110Proxy_EndSetTransmitFlowPacketTime(void* p, OcaUint32 handle) { return End(p, handle); }
            internal static OcaStatus OmneoMediaTransportNetworkSt2110Proxy_EndSetReceiveLatency(void* p, OcaUint32 handle) { return End(p, handle); }
            internal static OcaStatus OmneoMediaTransportNetworkSt2110Proxy_EndSetMultiple(void* p, OcaUint32 handle) { return End(p, handle); }
        }
    }
}

namespace Ixdalin.Omneo.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoMediaTransportNetworkSt2110EventHandler
    {
        public OmneoMediaTransportNetworkSt2110EventHandler(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role)
        {
            // Same setup call as the Ixlato media clock handler, made in the constructor and so
            // before any callback on this instance runs.
            OmneoMethodIDs.Ensure();
        }

        /// <summary>
        /// Turns the native context pointer into an IntPtr and takes the value as object, so each
        /// callback below boxes its bool, uint or ushort.
        /// </summary>
        private unsafe void Raise(string name, ushort sessionID, global::OcaBlob* context, uint emitterONo, object value, OcaPropertyChangeType changeType)
        {
            OcaEventRaise.Raise(this, name, sessionID, (IntPtr)context, emitterONo, value, changeType);
        }

        internal unsafe void OnSt2110EnabledChanged(ushort s, global::OcaBlob* c, uint e, bool enabled, OcaPropertyChangeType t) { Raise("St2110EnabledChanged", s, c, e, enabled, t); }
        internal unsafe void OnAddressPrefixChanged(ushort s, global::OcaBlob* c, uint e, uint prefix, OcaPropertyChangeType t) { Raise("AddressPrefixChanged", s, c, e, prefix, t); }
        internal unsafe void OnDestinationPortChanged(ushort s, global::OcaBlob* c, uint e, ushort port, OcaPropertyChangeType t) { Raise("DestinationPortChanged", s, c, e, port, t); }
        /// <summary>
        /// The event name follows the property key TransmitPacketTime, the key written for
        /// SetTransmitFlowPacketTime.
        /// </summary>
        internal unsafe void OnTransmitPacketTimeChanged(ushort s, global::OcaBlob* c, uint e, ushort framesPerPacket, OcaPropertyChangeType t) { Raise("TransmitPacketTimeChanged", s, c, e, framesPerPacket, t); }
        internal unsafe void OnReceiveLatencyChanged(ushort s, global::OcaBlob* c, uint e, uint latency, OcaPropertyChangeType t) { Raise("ReceiveLatencyChanged", s, c, e, latency, t); }
    }
}

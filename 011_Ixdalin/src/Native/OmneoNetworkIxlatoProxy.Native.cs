/*
 * Gives the Ixlato network proxy its native handle and the static entry points that turn typed
 * arguments into named calls on OcaProxyNative. Each begin-style method converts its OCA wrapper
 * argument to the raw value. It then issues Call with the NetworkIxlato method-ID group. Every End
 * method passes its handle to the same OcaProxyNative.End, whatever operation the handle belongs
 * to.
 */
using System;

internal struct OmneoNetworkIxlatoProxy
{
    internal IntPtr Model;
}

namespace Ixdalin.Omneo
{
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Ixdalin.Omneo.DataTypes.Network;

    public partial class OmneoNetworkIxlatoProxy
    {
        public unsafe OmneoNetworkIxlatoProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            // If creating the native proxy throws, the base part built so far is disposed and the
            // exception is rethrown, so no half-built proxy reaches the caller.
            try
            {
                Native = OmneoAgentProxyNative.New<global::OmneoNetworkIxlatoProxy>(controller, sessionID, targetONo);
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        private static unsafe class NativeMethods32
        {
            internal static OcaStatus OmneoNetworkIxlatoProxy_DeleteDirectFlow(void* p, OcaUint16 flowId) { return OcaProxyNative.Call(p, OmneoMethodIDs.NetworkIxlato, "DeleteDirectFlow", (ushort)flowId); }
            /// <summary>
            /// The time interval is cast to float, matching the device-side SetTxLatency, which
            /// stores the latency as a float.
            /// </summary>
            internal static OcaStatus OmneoNetworkIxlatoProxy_SetTxLatency(void* p, OcaTimeInterval txLatency) { return OcaProxyNative.Call(p, OmneoMethodIDs.NetworkIxlato, "SetTxLatency", (float)txLatency); }
            internal static OcaStatus OmneoNetworkIxlatoProxy_SetAudioLineInputMux(void* p, OmneoAudioLineInputMux mux) { return OcaProxyNative.Call(p, OmneoMethodIDs.NetworkIxlato, "SetAudioLineInputMux", mux); }
            /// <summary>
            /// These End methods are identical; the handle alone identifies the pending call.
            /// </summary>
            internal static OcaStatus OmneoNetworkIxlatoProxy_EndDeleteDirectFlow(void* p, OcaUint32 handle) { return OcaProxyNative.End(p, (uint)handle); }
            internal static OcaStatus OmneoNetworkIxlatoProxy_EndModifyLocalFlow(void* p, OcaUint32 handle) { return OcaProxyNative.End(p, (uint)handle); }
            internal static OcaStatus OmneoNetworkIxlatoProxy_EndModifySinkFlow(void* p, OcaUint32 handle) { return OcaProxyNative.End(p, (uint)handle); }
            internal static OcaStatus OmneoNetworkIxlatoProxy_EndModifySourceFlow(void* p, OcaUint32 handle) { return OcaProxyNative.End(p, (uint)handle); }
            internal static OcaStatus OmneoNetworkIxlatoProxy_EndSetTxLatency(void* p, OcaUint32 handle) { return OcaProxyNative.End(p, (uint)handle); }
            internal static OcaStatus OmneoNetworkIxlatoProxy_EndSetAudioLineInputMux(void* p, OcaUint32 handle) { return OcaProxyNative.End(p, (uint)handle); }
        }
    }
}

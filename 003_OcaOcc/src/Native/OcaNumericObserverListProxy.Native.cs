/*
 * Native half of OcaNumericObserverListProxy. It allocates and frees proxy blocks on NativeHeap
 * and sets a block up as a plain proxy for a session and target. It also exposes one call shim per
 * observer-list setter, each with an end shim. The set-up block is returned as byte*, the pointer
 * type every other shim takes, and all calls name the class through Cls.
 */
using System;

namespace Oca.Occ.Proxies.Agents
{
    public partial class OcaNumericObserverListProxy
    {
        /// <summary>The proxy's native half (its native proxy is a plain proxy block).</summary>
        internal static unsafe class NativeMethods
        {
            /// <summary>
            /// The block holds only the model handle, the same shape as the other native proxy
            /// structs.
            /// </summary>
            internal struct OcaNumericObserverListProxyStruct
            {
                internal IntPtr Model;
            }

            /// <summary>
            /// Class name shared by every call shim, so the method name is the only string that
            /// changes per call.
            /// </summary>
            private const string Cls = "OcaNumericObserverList";

            /// <summary>
            /// Sizes are ulong and go straight to NativeHeap. Deallocate receives a size along with
            /// the block and passes both to NativeHeap.Delete.
            /// </summary>
            internal static void* Allocate(ulong size) { return NativeHeap.New(size); }
            internal static void Deallocate(void* block, ulong size) { NativeHeap.Delete(block, size); }
            /// <summary>
            /// Construct fills the block, and its result is reinterpreted as byte* so the shims
            /// below can take it directly.
            /// </summary>
            internal static byte* OcaNumericObserverListProxyStructSetup(OcaNumericObserverListProxyStruct* block, void* controller, ushort sessionID, uint targetONo) { return (byte*)OcaProxyNative.Construct<OcaNumericObserverListProxyStruct>(block, controller, sessionID, targetONo); }
            internal static OcaProxyStatus OcaNumericObserverListProxyEndSetObservedProperties(byte* p, uint handle) { return OcaProxyNative.End(p, handle); }
            internal static OcaProxyStatus OcaNumericObserverListProxySetThreshold(byte* p, double threshold) { return OcaProxyNative.Call(p, Cls, "SetThreshold", threshold); }
            internal static OcaProxyStatus OcaNumericObserverListProxyEndSetThreshold(byte* p, uint handle) { return OcaProxyNative.End(p, handle); }
            /// <summary>
            /// T carries the operator value through unchanged, and this shim places no constraint
            /// on it.
            /// </summary>
            internal static OcaProxyStatus OcaNumericObserverListProxySetOperator<T>(byte* p, T oper) { return OcaProxyNative.Call(p, Cls, "SetOperator", oper); }
            internal static OcaProxyStatus OcaNumericObserverListProxyEndSetOperator(byte* p, uint handle) { return OcaProxyNative.End(p, handle); }
            internal static OcaProxyStatus OcaNumericObserverListProxySetTwoWay(byte* p, bool twoWay) { return OcaProxyNative.Call(p, Cls, "SetTwoWay", twoWay); }
            internal static OcaProxyStatus OcaNumericObserverListProxyEndSetTwoWay(byte* p, uint handle) { return OcaProxyNative.End(p, handle); }
            internal static OcaProxyStatus OcaNumericObserverListProxySetHysteresis(byte* p, double hysteresis) { return OcaProxyNative.Call(p, Cls, "SetHysteresis", hysteresis); }
            internal static OcaProxyStatus OcaNumericObserverListProxyEndSetHysteresis(byte* p, uint handle) { return OcaProxyNative.End(p, handle); }
            /// <summary>
            /// The period is a float, while threshold and hysteresis are doubles. Each value keeps
            /// its own type on the way to OcaProxyNative.Call.
            /// </summary>
            internal static OcaProxyStatus OcaNumericObserverListProxySetPeriod(byte* p, float period) { return OcaProxyNative.Call(p, Cls, "SetPeriod", period); }
            internal static OcaProxyStatus OcaNumericObserverListProxyEndSetPeriod(byte* p, uint handle) { return OcaProxyNative.End(p, handle); }
        }
    }
}

/*
 * Declares the grouper proxy's shell with a factory, new_, and the "OcaGrouper" calls in
 * Oca.Occ.Proxies.Methods. Each of the four delete and set entries forwards to OcaProxyNative.Call
 * and is paired with an End entry that passes a uint handle.
 */
using System;

internal unsafe partial struct OcaGrouperProxy
{
    internal IntPtr Model;
    /// <summary>
    /// Allocates through OcaProxyNative.New for the grouper type but returns the pointer cast to
    /// OcaRootProxy*, so callers hold it as a root proxy.
    /// </summary>
    internal static global::OcaRootProxy* new_(void* controller, ushort sessionID, uint targetONo) { return (global::OcaRootProxy*)OcaProxyNative.New<global::OcaGrouperProxy>(controller, sessionID, targetONo); }
}

namespace Oca.Occ.Proxies
{
    internal static unsafe partial class Methods
    {
        internal static OcaProxyStatus OcaGrouperProxy_deleteGroup(void* p, ushort a1) { return OcaProxyNative.Call(p, "OcaGrouper", "DeleteGroup", a1); }
        internal static OcaProxyStatus OcaGrouperProxy_endDeleteGroup(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        internal static OcaProxyStatus OcaGrouperProxy_deleteCitizen(void* p, ushort a1) { return OcaProxyNative.Call(p, "OcaGrouper", "DeleteCitizen", a1); }
        internal static OcaProxyStatus OcaGrouperProxy_endDeleteCitizen(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        /// <summary>
        /// The enrollment's first argument is a pointer forwarded as an IntPtr; the second is
        /// passed with its generic type.
        /// </summary>
        internal static OcaProxyStatus OcaGrouperProxy_setEnrollment<T2>(void* p, void* a1, T2 a2) { return OcaProxyNative.Call(p, "OcaGrouper", "SetEnrollment", (IntPtr)a1, a2); }
        internal static OcaProxyStatus OcaGrouperProxy_endSetEnrollment(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        internal static OcaProxyStatus OcaGrouperProxy_setActuatorOrSensor<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaGrouper", "SetActuatorOrSensor", a1); }
        internal static OcaProxyStatus OcaGrouperProxy_endSetActuatorOrSensor(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    }
}

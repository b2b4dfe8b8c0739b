/*
 * Native side of the dynamics-curve proxy. A factory allocates a block for a target object that
 * the caller supplies. Setters forward byte or float values by method name on "OcaDynamicsCurve"
 * to OcaProxyNative.Call and return its status. Every End helper only passes a uint handle to
 * OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaDynamicsCurveProxy
{
    internal IntPtr Model;
}

namespace Oca.Occ.Proxies.Workers.Actuators
{
    public unsafe partial class OcaDynamicsCurveProxy
    {
        /// <summary>
        /// The block is typed as the dynamics-curve struct for allocation, then returned as an
        /// OcaRootProxy pointer so callers can treat it as a generic proxy. The target object
        /// number comes from the caller.
        /// </summary>
        private static global::OcaRootProxy* new_OcaDynamicsCurveProxy(void* controller, ushort sessionID, uint targetONo) { return (global::OcaRootProxy*)OcaProxyNative.New<global::OcaDynamicsCurveProxy>(controller, sessionID, targetONo); }
        /// <summary>
        /// SetNSegments sends its segment count as a single byte.
        /// </summary>
        private static OcaProxyStatus new_OcaDynamicsCurveProxy_SetNSegments(void* p, byte a1) { return OcaProxyNative.Call(p, "OcaDynamicsCurve", "SetNSegments", a1); }
        private static OcaProxyStatus new_OcaDynamicsCurveProxy_EndSetNSegments(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private static OcaProxyStatus new_OcaDynamicsCurveProxy_EndSetThreshold(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private static OcaProxyStatus new_OcaDynamicsCurveProxy_EndSetSlope(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private static OcaProxyStatus new_OcaDynamicsCurveProxy_EndSetKneeParameter(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private static OcaProxyStatus new_OcaDynamicsCurveProxy_SetDynamicGainCeiling(void* p, float a1) { return OcaProxyNative.Call(p, "OcaDynamicsCurve", "SetDynamicGainCeiling", a1); }
        private static OcaProxyStatus new_OcaDynamicsCurveProxy_EndSetDynamicGainCeiling(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private static OcaProxyStatus new_OcaDynamicsCurveProxy_SetDynamicGainFloor(void* p, float a1) { return OcaProxyNative.Call(p, "OcaDynamicsCurve", "SetDynamicGainFloor", a1); }
        private static OcaProxyStatus new_OcaDynamicsCurveProxy_EndSetDynamicGainFloor(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private static OcaProxyStatus new_OcaDynamicsCurveProxy_EndSetMultiple(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    }
}

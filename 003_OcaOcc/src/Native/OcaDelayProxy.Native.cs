/*
 * Gives OcaDelayProxy private native hooks: creation through OcaProxyNative.New and a SetDelayTime
 * begin/end pair.
 */
using System;

internal unsafe partial struct OcaDelayProxy
{
    internal IntPtr Model;
}

namespace Oca.Occ.Proxies.Workers.Actuators
{
    public unsafe partial class OcaDelayProxy
    {
        private static global::OcaRootProxy* new_OcaDelayProxy(void* controller, ushort sessionID, uint targetONo) { return (global::OcaRootProxy*)OcaProxyNative.New<global::OcaDelayProxy>(controller, sessionID, targetONo); }
        /// <summary>
        /// The delay time goes to Call as a float by value, whereas the extended variant passes a
        /// pointer cast to IntPtr.
        /// </summary>
        private static OcaProxyStatus new_OcaDelayProxy_SetDelayTime(void* p, float a1) { return OcaProxyNative.Call(p, "OcaDelay", "SetDelayTime", a1); }
        private static OcaProxyStatus new_OcaDelayProxy_EndSetDelayTime(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    }
}

/*
 * Gives OcaDelayExtendedProxy private native hooks: creation through OcaProxyNative.New and a
 * SetDelayValue begin/end pair.
 */
using System;

internal unsafe partial struct OcaDelayExtendedProxy
{
    internal IntPtr Model;
}

namespace Oca.Occ.Proxies.Workers.Actuators
{
    public unsafe partial class OcaDelayExtendedProxy
    {
        /// <summary>
        /// The global:: prefix selects the top-level struct of the same name rather than the
        /// enclosing class, and the new proxy is returned typed as OcaRootProxy*.
        /// </summary>
        private static global::OcaRootProxy* new_OcaDelayExtendedProxy(void* controller, ushort sessionID, uint targetONo) { return (global::OcaRootProxy*)OcaProxyNative.New<global::OcaDelayExtendedProxy>(controller, sessionID, targetONo); }
        private static OcaProxyStatus new_OcaDelayExtendedProxy_SetDelayValue(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaDelayExtended", "SetDelayValue", (IntPtr)a1); }
        private static OcaProxyStatus new_OcaDelayExtendedProxy_EndSetDelayValue(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    }
}

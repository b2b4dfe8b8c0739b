/*
 * Exposes the OcaAgent proxy to native callers: new_ creates one for a controller, session ID and
 * target object number, setLabel sends SetLabel through OcaProxyNative.Call, and endSetLabel hands
 * a call handle to OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaAgentProxy
{
    internal IntPtr Model;
    internal static global::OcaAgentProxy* new_(void* controller, ushort sessionID, uint targetONo) { return OcaProxyNative.New<global::OcaAgentProxy>(controller, sessionID, targetONo); }
}

namespace Oca.Occ.Proxies
{
    internal static unsafe partial class Methods
    {
        internal static OcaProxyStatus OcaAgentProxy_setLabel(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaAgent", "SetLabel", (IntPtr)a1); }
        internal static OcaProxyStatus OcaAgentProxy_endSetLabel(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    }
}

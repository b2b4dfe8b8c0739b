/*
 * Wraps one native pointer; its constructor takes this struct's address under fixed and builds the
 * proxy in place through OcaProxyNative.Construct.
 */
using System;

internal unsafe partial struct OcaStreamConnectorIxlatoProxy
{
    internal IntPtr Model;
    internal OcaStreamConnectorIxlatoProxy* constructor(void* controller, ushort sessionID, uint targetONo) { fixed (OcaStreamConnectorIxlatoProxy* p = &this) return OcaProxyNative.Construct<OcaStreamConnectorIxlatoProxy>(p, controller, sessionID, targetONo); }
}

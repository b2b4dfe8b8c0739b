/*
 * Native entry points for the OcaBitstringActuator proxy: construction converts the managed
 * controller interface with op_Implicit before building the proxy in the given block. SetBit sends
 * a uint16 bit index with its boolean value, and SetBitstring sends its argument of any type. Each
 * End function passes a call handle to OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaBitstringActuatorProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* OcaBitstringActuatorProxyConstruct<T>(T* block, Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller.op_Implicit(), sessionID, targetONo); }
    internal static OcaProxyStatus OcaBitstringActuatorProxySetBit(void* p, ushort a1, bool a2) { return OcaProxyNative.Call(p, "OcaBitstringActuator", "SetBit", a1, a2); }
    internal static OcaProxyStatus OcaBitstringActuatorProxyEndSetBit(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus OcaBitstringActuatorProxySetBitstring<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaBitstringActuator", "SetBitstring", a1); }
    internal static OcaProxyStatus OcaBitstringActuatorProxyEndSetBitstring(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

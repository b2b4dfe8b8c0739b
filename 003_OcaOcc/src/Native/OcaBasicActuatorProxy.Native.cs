/*
 * Constructs an OcaBasicActuator proxy in a given block, converting the managed controller
 * interface to its native pointer with op_Implicit first.
 */
using System;

internal unsafe partial struct OcaBasicActuatorProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* OcaBasicActuatorProxyConstruct<T>(T* block, Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller.op_Implicit(), sessionID, targetONo); }
}

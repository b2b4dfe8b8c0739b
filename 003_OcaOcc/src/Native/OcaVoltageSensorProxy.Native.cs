/*
 * Holds a voltage sensor proxy's native pointer and a generic helper forwarding construction to
 * OcaProxyNative.Construct unchanged.
 */
using System;

internal unsafe partial struct OcaVoltageSensorProxy
{
    internal IntPtr Model;
}

internal static unsafe partial class NativeModule
{
    internal static T* ConstructOcaVoltageSensorProxy<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
}

/*
 * Holds a 64-bit unsigned sensor proxy's native pointer and a generic helper forwarding
 * construction to OcaProxyNative.Construct unchanged.
 */
using System;

internal unsafe partial struct OcaUint64SensorProxy
{
    internal IntPtr Model;
}

internal static unsafe partial class NativeModule
{
    internal static T* ConstructOcaUint64SensorProxy<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
}

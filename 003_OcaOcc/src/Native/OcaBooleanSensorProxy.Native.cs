/*
 * Declares the boolean sensor proxy struct and a constructor wrapper that passes the storage,
 * controller, session ID and target number unchanged to OcaProxyNative.Construct.
 */
using System;

internal unsafe partial struct OcaBooleanSensorProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* ConstructBooleanSensorProxy<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
}

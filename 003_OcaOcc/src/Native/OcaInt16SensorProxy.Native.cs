/*
 * Declares the native handle of the OcaInt16Sensor proxy, whose only field is a model pointer, and
 * a generic constructor that hands the work to OcaProxyNative.Construct.
 */
using System;

internal unsafe partial struct OcaInt16SensorProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* ConstructOcaInt16SensorProxy<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
}

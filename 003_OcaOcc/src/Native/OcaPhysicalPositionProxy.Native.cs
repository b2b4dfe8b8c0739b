/*
 * Native construct and position-descriptor setter for a physical position proxy; the descriptor
 * record goes to OcaProxyNative.Call as a pointer, and its End function hands a handle to
 * OcaProxyNative.End.
 */
using System;

internal unsafe partial struct OcaPhysicalPositionProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* ConstructPhysicalPositionProxy<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    /// <summary>
    /// The descriptor is passed by address, cast to IntPtr.
    /// </summary>
    internal static OcaProxyStatus PhysicalPositionSetPositionDescriptor(void* p, void* a1) { return OcaProxyNative.Call(p, "OcaPhysicalPosition", "SetPositionDescriptor", (IntPtr)a1); }
    internal static OcaProxyStatus PhysicalPositionEndSetPositionDescriptor(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

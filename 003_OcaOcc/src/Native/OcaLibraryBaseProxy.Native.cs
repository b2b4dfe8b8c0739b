/*
 * Declares the OcaLibraryBase proxy's native handle and the entry points that construct it, send
 * SetAccess with one argument, and complete the pending call by handle.
 */
using System;

internal unsafe partial struct OcaLibraryBaseProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Passes the block, controller, session and target object number through to
    /// OcaProxyNative.Construct.
    /// </summary>
    internal static T* Ocp1ConstructOcaLibraryBaseProxyProxyControllerSessionNo32ONo32<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    internal static OcaProxyStatus Ocp1CommandOcaLibraryBaseProxySetAccess<T1>(void* p, T1 a1) { return OcaProxyNative.Call(p, "OcaLibraryBase", "SetAccess", a1); }
    internal static OcaProxyStatus Ocp1CommandOcaLibraryBaseProxyEndSetAccess(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

/*
 * Entry points for an OcaMatrix proxy. Construction binds a native block to a controller, a
 * session and a target object number. Each Set-style call passes its arguments, under the
 * OcaMatrix class name and the method name, to OcaProxyNative.Call. Each End call passes a handle
 * to OcaProxyNative.End. The method names used here all appear in OcaMatrix's entry in
 * OcaMethodIDs.
 */
using System;

internal unsafe partial struct OcaMatrixProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* MatrixProxyConstruct<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
    /// <summary>
    /// Arguments go in the order x, y, which is the order OcaMatrixModel's handler reads them.
    /// </summary>
    internal static OcaProxyStatus MatrixProxySetCurrentXY(void* p, ushort a1, ushort a2) { return OcaProxyNative.Call(p, "OcaMatrix", "SetCurrentXY", a1, a2); }
    internal static OcaProxyStatus MatrixProxyEndSetCurrentXY(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus MatrixProxySetSize(void* p, ushort a1, ushort a2) { return OcaProxyNative.Call(p, "OcaMatrix", "SetSize", a1, a2); }
    internal static OcaProxyStatus MatrixProxyEndSetSize(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus MatrixProxyEndSetMembers(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// Sends x, y and then the uint32 ONo, matching the read order of SetMember in the method
    /// table.
    /// </summary>
    internal static OcaProxyStatus MatrixProxySetMember(void* p, ushort a1, ushort a2, uint a3) { return OcaProxyNative.Call(p, "OcaMatrix", "SetMember", a1, a2, a3); }
    internal static OcaProxyStatus MatrixProxyEndSetMember(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus MatrixProxySetProxy(void* p, uint a1) { return OcaProxyNative.Call(p, "OcaMatrix", "SetProxy", a1); }
    internal static OcaProxyStatus MatrixProxyEndSetProxy(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus MatrixProxySetPortsPerRow(void* p, byte a1) { return OcaProxyNative.Call(p, "OcaMatrix", "SetPortsPerRow", a1); }
    internal static OcaProxyStatus MatrixProxyEndSetPortsPerRow(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    internal static OcaProxyStatus MatrixProxySetPortsPerColumn(void* p, byte a1) { return OcaProxyNative.Call(p, "OcaMatrix", "SetPortsPerColumn", a1); }
    internal static OcaProxyStatus MatrixProxyEndSetPortsPerColumn(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// Uses the same x, y pair as SetCurrentXY. On OcaMatrixModel it also makes the calling session
    /// the lock holder.
    /// </summary>
    internal static OcaProxyStatus MatrixProxySetCurrentXYLock(void* p, ushort a1, ushort a2) { return OcaProxyNative.Call(p, "OcaMatrix", "SetCurrentXYLock", a1, a2); }
    internal static OcaProxyStatus MatrixProxyEndSetCurrentXYLock(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    /// <summary>
    /// Carries no arguments; on OcaMatrixModel the calling session alone decides whether the lock
    /// may be cleared.
    /// </summary>
    internal static OcaProxyStatus MatrixProxyUnlockCurrent(void* p) { return OcaProxyNative.Call(p, "OcaMatrix", "UnlockCurrent"); }
    internal static OcaProxyStatus MatrixProxyEndUnlockCurrent(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

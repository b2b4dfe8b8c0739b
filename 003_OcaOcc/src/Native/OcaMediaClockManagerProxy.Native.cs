/*
 * aiek builds a proxy for the given session on the fixed target object number 7, with no target
 * taken from the caller.
 */
using System;

internal unsafe partial struct OcaMediaClockManagerProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* aiek<T>(T* block, void* controller, ushort sessionID) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, (ushort)sessionID, 7); }
}

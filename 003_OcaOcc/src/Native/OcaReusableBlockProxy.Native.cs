/*
 * Native constructor for a reusable block proxy; it hands the block, controller, session and
 * target object number to OcaProxyNative.Construct.
 */
using System;

internal unsafe partial struct OcaReusableBlockProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* OcaReusableBlockProxy_instance_constructor_93001DA1<T>(T* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, sessionID, targetONo); }
}

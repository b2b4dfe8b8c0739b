/*
 * Constructs an OcaAudioProcessingManager proxy in a given block, always targeting object number
 * 9, so callers pass no target.
 */
using System;

internal unsafe partial struct OcaAudioProcessingManagerProxy
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static T* ahxy<T>(T* block, void* controller, ushort sessionID) where T : unmanaged { return OcaProxyNative.Construct<T>(block, controller, (ushort)sessionID, 9); }
}

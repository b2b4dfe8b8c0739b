/*
 * Opaque 16-byte managed mirror of a native block, plus a static helper that runs its native
 * destructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Size pads the struct to 16 bytes, although the one long field fills only 8.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
[CLSCompliant(false)]
public struct NativeBlock {
    private long m_storage;
    /// <summary>
    /// Runs the native destructor on a block given by pointer.
    /// </summary>
    public static unsafe void DestroyNative(NativeBlock* value) {
        _OmneoNative_NativeBlock.destruct(value);
    }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [CLSCompliant(false)]
    [NativeCppClass]
    public struct Iterator {
        private long m_position;
    }
}

/*
 * Opaque 16-byte managed mirror of a native range, plus a static helper that runs its native
 * destructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Size pads the struct to 16 bytes, although the one long field fills only 8.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[CLSCompliant(false)]
[NativeCppClass]
public struct NativeRange {
    private long m_storage;
    public static unsafe void DestroyNative(NativeRange* value) {
        // Runs the native destruct on the range at the given pointer.
        _OmneoNative_NativeRange.destruct(value);
    }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [CLSCompliant(false)]
    [NativeCppClass]
    public struct Iterator {
        private long m_position;
    }
}

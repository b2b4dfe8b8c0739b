/*
 * A 16-byte sequential struct stands for a native value whose storage is opaque here, and its
 * static Reset passes a pointer to it to the native destroy routine.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
public struct OcaDynamicsCurveProxyOcaFloat32List    {
    private long m_storage;

    [SpecialName]
    public static unsafe void Reset(OcaDynamicsCurveProxyOcaFloat32List* list)
    {
        NativeModule.DestroyDynamicsCurveFloat32List(list);
    }
}

using System;

/// <summary>A native list of OcaTimeInterval: its block holds a pinned float[] model.</summary>
internal struct dh
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    internal static ushort bil(dh* list) { return (ushort)NativeHeap.Get<float[]>(list).Length; }
    internal static float* bik(dh* list, ushort index) { return (float*)NativeHeap.Address(list) + index; }
}

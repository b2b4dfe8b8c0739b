using System;

/// <summary>Native float list embedded in a struct: slot 0 holds a GCHandle to a pinned float[], size its length.</summary>
internal unsafe struct NativeFloatList
{
    internal IntPtr Model;
    internal ushort size;

    internal static float* ElementAt(NativeFloatList* list, ushort index)
    {
        return (float*)NativeHeap.Address(list) + index;
    }
}

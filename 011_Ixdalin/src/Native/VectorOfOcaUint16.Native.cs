/// <summary>A native vector of OcaUint16; its model is the pinned ushort[] of the elements.</summary>
internal struct de
{
    internal System.IntPtr Model;
}

internal static unsafe class _OmneoNative_vectorOfOcaUint16
{
    internal static ushort getSize(de* native) { return (ushort)NativeHeap.Get<ushort[]>(native).Length; }
    internal static ushort* getAt(de* native, ushort index) { return (ushort*)NativeHeap.Address(native) + index; }
}

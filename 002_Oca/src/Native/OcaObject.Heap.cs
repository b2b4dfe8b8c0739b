/// <summary>OcaObject's memory aliases (sized by sizeof of the native struct), over NativeHeap.</summary>
internal static unsafe class OcaObject
{
    internal static void* Allocate(int size) { return NativeHeap.New((ulong)size); }
    internal static void Free(void* block, int size) { NativeHeap.Delete(block); }
}

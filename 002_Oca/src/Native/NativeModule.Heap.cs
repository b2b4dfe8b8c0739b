/// <summary>NativeModule's memory aliases (operator new/delete of the native halves), over NativeHeap.</summary>
internal static unsafe partial class NativeModule
{
    internal static void* @new(ulong size) { return NativeHeap.New(size); }
    internal static void delete(void* block, ulong size) { NativeHeap.Delete(block); }
}

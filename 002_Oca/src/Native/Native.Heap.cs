/// <summary>Native's memory aliases (operator new/delete of the native halves), over NativeHeap.</summary>
internal static unsafe partial class Native
{
    internal static void* OperatorNew(ulong size) { return NativeHeap.New(size); }
    internal static void OperatorDelete(void* block, ulong size) { NativeHeap.Delete(block); }
    internal static void delete(void* block, ulong size) { NativeHeap.Delete(block); }
}

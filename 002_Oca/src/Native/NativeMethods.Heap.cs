/// <summary>NativeMethods' memory aliases (operator new/delete of the native halves), over NativeHeap.</summary>
internal static unsafe partial class NativeMethods
{
    /// <summary>
    /// Every allocation alias lands in NativeHeap.New, which returns zero-filled memory of at least
    /// one pointer size, so the model slot starts empty; a size of 1 still yields an IntPtr.Size
    /// block.
    /// </summary>
    internal static void* @new(ulong size) { return NativeHeap.New(size); }
    internal static void* New(ulong size) { return NativeHeap.New(size); }
    internal static void* OperatorNew(ulong size) { return NativeHeap.New(size); }
    internal static void* Allocate(ulong size) { return NativeHeap.New(size); }
    internal static void delete(void* block) { NativeHeap.Delete(block); }
    /// <summary>
    /// The size argument is dropped: NativeHeap.Delete frees any handle held in the first slot and
    /// then the block, and does nothing for null.
    /// </summary>
    internal static void delete(void* block, ulong size) { NativeHeap.Delete(block); }
    internal static void Delete(void* block) { NativeHeap.Delete(block); }
    internal static void Delete(void* block, ulong size) { NativeHeap.Delete(block); }
    internal static void OperatorDelete(void* block) { NativeHeap.Delete(block); }
    internal static void OperatorDelete(void* block, ulong size) { NativeHeap.Delete(block); }
    internal static void Free(void* block, ulong size) { NativeHeap.Delete(block); }
}

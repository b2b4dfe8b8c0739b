/// <summary>Module1's memory aliases (operator new/delete of the native halves), over NativeHeap.</summary>
internal unsafe partial class Module1
{
    internal static void* @new(ulong size)
    {
        return NativeHeap.New(size);
    }

    internal static void delete(void* block, ulong size)
    {
        NativeHeap.Delete(block, size);
    }

    internal static void delete(void* block)
    {
        NativeHeap.Delete(block);
    }
}

/// <summary>operator new / sized delete of the native halves, over NativeHeap.</summary>
internal static unsafe partial class CXX_new
{
    internal static void* operator_new_(ulong size) { return NativeHeap.New(size); }
}

internal static unsafe partial class CXX_Helpers
{
    internal static void delete_size(void* block, ulong size) { NativeHeap.Delete(block); }
}

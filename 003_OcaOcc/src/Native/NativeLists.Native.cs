/*
 * Gives native-style count and item access to value lists whose NativeHeap model is an object[].
 * The typed entry points in Module1 and both collection converters all route to this one
 * implementation. At converts the chosen item to the requested unmanaged type, writes it into a
 * per-thread buffer and returns that buffer's address. Two further helpers release native lists
 * and exception pointers by detaching them from NativeHeap.
 */
using System;

/// <summary>A native list of float values (model: object[] of the items, like the other native lists).</summary>
internal struct NativeList { internal IntPtr Model; }

/// <summary>Count and item access of the native value lists; an item's address is a per-thread copy, valid until the next access.</summary>
internal static unsafe class NativeValueLists
{
    /// <summary>
    /// Allocated by At on first use in each thread and never freed here; its 8 bytes hold the
    /// largest type At is used with, double.
    /// </summary>
    [ThreadStatic] private static IntPtr s_item;

    internal static ushort Count(void* list)
    {
        var items = NativeHeap.Get<object[]>(list);
        // A missing model array counts as 0 items; the length is cast to ushort, so 65536 items
        // would read as 0.
        return (ushort)(items == null ? 0 : items.Length);
    }

    internal static T* At<T>(void* list, ushort index) where T : unmanaged
    {
        if (s_item == IntPtr.Zero)
            s_item = (IntPtr)NativeHeap.New(8UL);
        T* item = (T*)s_item;
        *item = (T)Convert.ChangeType(NativeHeap.Get<object[]>(list)[index], typeof(T));
        return item;
    }
}

internal unsafe partial class Module1
{
    internal static ushort NativeFloat64List_Count(NativeFloat64List* list) { return NativeValueLists.Count(list); }
    internal static double* NativeFloat64List_At(NativeFloat64List* list, ushort index) { return NativeValueLists.At<double>(list, index); }
    internal static ushort NativeOcaNoList_Count(NativeOcaNoList* list) { return NativeValueLists.Count(list); }
    internal static uint* NativeOcaNoList_At(NativeOcaNoList* list, ushort index) { return NativeValueLists.At<uint>(list, index); }
    internal static void __ExceptionPtrDestroy(void* pointer) { NativeHeap.Detach(pointer); }
}

internal static unsafe partial class NativeModule
{
    internal static void DestroyDynamicsCurveFloat32List(OcaDynamicsCurveProxyOcaFloat32List* list) { NativeHeap.Detach(list); }
}

namespace Oca.Occ.DataTypes.Helpers
{
    internal static partial class NativeCollectionConverter
    {
        private static unsafe ushort NativeList_GetCount(NativeList* list) { return NativeValueLists.Count(list); }
        private static unsafe float* NativeList_GetAt(NativeList* list, ushort index) { return NativeValueLists.At<float>(list, index); }
    }

    internal static partial class NativeFloatCollectionConverter
    {
        private static unsafe ushort NativeList_GetCount(NativeList* list) { return NativeValueLists.Count(list); }
        private static unsafe float* NativeList_GetAt(NativeList* list, ushort index) { return NativeValueLists.At<float>(list, index); }
    }
}

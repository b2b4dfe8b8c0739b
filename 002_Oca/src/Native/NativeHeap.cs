using System;
using System.Runtime.InteropServices;

/// <summary>
/// The one memory helper behind every native alias (Module1.@new/delete, NativeMethods.New/Delete/Allocate/Free,
/// NativeModule.New/Delete, ...). A block is zeroed unmanaged memory; its first pointer-sized slot may hold a
/// GCHandle to the managed model object that carries the native object's data.
/// </summary>
internal static unsafe class NativeHeap
{
    public static void* New(ulong size)
    {
        int bytes = (int)Math.Max(size, (ulong)IntPtr.Size);
        IntPtr block = Marshal.AllocHGlobal(bytes);
        byte* p = (byte*)block;
        for (int i = 0; i < bytes; i++)
        {
            p[i] = 0;
        }
        return p;
    }

    public static void* New(UIntPtr size)
    {
        return New(size.ToUInt64());
    }

    /// <summary>Allocates a block and attaches its model.</summary>
    public static void* New(object model)
    {
        void* block = New((ulong)IntPtr.Size);
        Attach(block, model);
        return block;
    }

    public static void Delete(void* block)
    {
        if (block == null)
        {
            return;
        }
        Detach(block);
        Marshal.FreeHGlobal((IntPtr)block);
    }

    public static void Delete(void* block, ulong size)
    {
        Delete(block);
    }

    public static void Delete(void* block, UIntPtr size)
    {
        Delete(block);
    }

    /// <summary>Sets (or replaces) the model held by a block; returns the block.</summary>
    public static void* Attach(void* block, object model)
    {
        Detach(block);
        if (model != null)
        {
            *(IntPtr*)block = GCHandle.ToIntPtr(GCHandle.Alloc(model));
        }
        return block;
    }

    /// <summary>Like Attach, but pins an array model so <see cref="Address"/> can hand out a pointer to its elements.</summary>
    public static void* AttachPinned(void* block, Array model)
    {
        Detach(block);
        *(IntPtr*)block = GCHandle.ToIntPtr(GCHandle.Alloc(model, GCHandleType.Pinned));
        return block;
    }

    /// <summary>The address of the first element of a pinned array model.</summary>
    public static void* Address(void* block)
    {
        return (void*)GCHandle.FromIntPtr(*(IntPtr*)block).AddrOfPinnedObject();
    }

    public static void Detach(void* block)
    {
        IntPtr handle = *(IntPtr*)block;
        if (handle != IntPtr.Zero)
        {
            GCHandle.FromIntPtr(handle).Free();
            *(IntPtr*)block = IntPtr.Zero;
        }
    }

    public static object Get(void* block)
    {
        if (block == null)
        {
            return null;
        }
        IntPtr handle = *(IntPtr*)block;
        return handle == IntPtr.Zero ? null : GCHandle.FromIntPtr(handle).Target;
    }

    public static T Get<T>(void* block) where T : class
    {
        return (T)Get(block);
    }
}

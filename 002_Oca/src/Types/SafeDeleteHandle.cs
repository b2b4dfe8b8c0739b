using System;

namespace Oca.Occ.DataTypes.Helpers
{
    /// <summary>Guards a fresh native block until <see cref="Owner"/> is cleared; disposing deletes a block still owned.</summary>
    internal sealed unsafe class SafeDeleteHandle<T> : IDisposable where T : unmanaged
    {
        public IntPtr Owner;

        public SafeDeleteHandle(T* block)
        {
            Owner = (IntPtr)block;
        }

        public T* Block
        {
            get { return (T*)Owner; }
        }

        public void Dispose()
        {
            if (Owner != IntPtr.Zero)
            {
                NativeHeap.Delete((void*)Owner);
                Owner = IntPtr.Zero;
            }
        }
    }
}

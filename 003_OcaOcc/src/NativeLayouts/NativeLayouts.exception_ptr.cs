/*
 * Mirrors a native 16-byte exception pointer so unsafe code can hold it and destroy it through a
 * native helper.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLayouts
{
    [StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
    internal struct exception_ptr
    {
        [SpecialName]
        public static unsafe void Destroy(exception_ptr* pointer)
        {
            Module1.__ExceptionPtrDestroy((void*)pointer);
        }

        private long data;
    }
}

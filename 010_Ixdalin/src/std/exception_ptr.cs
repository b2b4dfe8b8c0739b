/*
 * Managed view of a native 16-byte value whose destruction is delegated to
 * NativeMethods.__ExceptionPtrDestroy.
 */
namespace std
{
    /// <summary>
    /// The declared size reserves 16 bytes even though only one 8-byte field is named.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
    [global::System.Runtime.CompilerServices.NativeCppClass()]
    internal struct exception_ptr
    {
        private long m_value;

        [global::System.Runtime.CompilerServices.SpecialName]
        public unsafe static void Destruct(global::std.exception_ptr* A_0)
        {
            NativeMethods.__ExceptionPtrDestroy((void*)A_0);
        }
    }
}

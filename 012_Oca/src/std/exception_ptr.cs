/*
 * Mirrors a 16-byte native value as an opaque struct. Its contents are never read in managed code.
 * The only operation is Destroy, which hands the instance pointer to a native destroy call.
 */
namespace std
{
    using CxxForwarderType = global::System.Runtime.CompilerServices.NativeCppClassAttribute;
    using MethodImpl = global::System.Runtime.CompilerServices.MethodImplOptions;
    using MethodImplAttribute = global::System.Runtime.CompilerServices.MethodImplAttribute;
    using StructLayoutAttribute = global::System.Runtime.InteropServices.StructLayoutAttribute;
    using LayoutKind = global::System.Runtime.InteropServices.LayoutKind;
    using MarshalAsAttribute = global::System.Runtime.InteropServices.MarshalAsAttribute;
    using UnmanagedType = global::System.Runtime.InteropServices.UnmanagedType;
    using CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using DllImportAttribute = global::System.Runtime.InteropServices.DllImportAttribute;
    using SpecialName = global::System.Runtime.CompilerServices.SpecialNameAttribute;
    using CompilerGeneratedAttribute = global::System.Runtime.CompilerServices.CompilerGeneratedAttribute;
    using FieldOffsetAttribute = global::System.Runtime.InteropServices.FieldOffsetAttribute;
    
    /// <summary>
    /// Size = 16 pads the layout to 16 bytes although only one 8-byte long is declared. Copies and
    /// pointer arithmetic therefore span the full native size.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Size = 16)]
    [CxxForwarderType]
    internal unsafe struct exception_ptr
    {
        /// <summary>
        /// Opaque storage; no managed code in this file reads or writes it.
        /// </summary>
        private long storage;
        
        #region Internal functions
        /// <summary>
        /// Takes a pointer rather than a value, so the native side works on the instance in place;
        /// the struct must not be used after this call.
        /// </summary>
        [SpecialName]
        public static void Destroy(global::std.exception_ptr* __instance)
        {
            // Call native destructor
            global::Module1.__ExceptionPtrDestroy(__instance);
        }
        #endregion

    }
}

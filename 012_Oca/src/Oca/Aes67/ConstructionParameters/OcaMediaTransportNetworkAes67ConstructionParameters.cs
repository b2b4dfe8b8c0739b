/*
 * Gives the AES67 construction parameters their glue to native memory. The hash is left to the
 * base type. An internal accessor reinterprets the shared Native pointer as the AES67 native
 * struct. An explicit cast wraps a raw pointer in a new instance.
 */
namespace Oca.Aes67.ConstructionParameters
{
    using MethodImpl = global::System.Runtime.CompilerServices.MethodImplOptions;
    using MethodImplAttribute = global::System.Runtime.CompilerServices.MethodImplAttribute;
    using SerializableAttribute = global::System.SerializableAttribute;
    using SpecialName = global::System.Runtime.CompilerServices.SpecialNameAttribute;
    using MarshalAsAttribute = global::System.Runtime.InteropServices.MarshalAsAttribute;
    using UnmanagedType = global::System.Runtime.InteropServices.UnmanagedType;
    using CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using DllImportAttribute = global::System.Runtime.InteropServices.DllImportAttribute;
    using StructLayoutAttribute = global::System.Runtime.InteropServices.StructLayoutAttribute;
    using LayoutKind = global::System.Runtime.InteropServices.LayoutKind;
    using FieldOffsetAttribute = global::System.Runtime.InteropServices.FieldOffsetAttribute;
    
    /// <summary>
    /// Summary for OcaMediaTransportNetworkAes67ConstructionParameters
    /// </summary>
    [SerializableAttribute]
    public unsafe partial class OcaMediaTransportNetworkAes67ConstructionParameters : global::Oca.Occ.ConstructionParameters.Networks.OcaMediaTransportNetworkConstructionParameters
    {
        /// <summary>
        /// Get the hashcode of this object.
        /// </summary>
        public override int GetHashCode()
        {
            // Passes the base hash through unchanged, so an instance hashes the same whether it is
            // held as this type or as its base.
            return base.GetHashCode();
        }
        
        #region Marshalling functions
        /// <summary>
        /// SpecialName flags op_Implicit as an operator-style name, and new hides the base accessor
        /// so callers holding this type get the AES67 pointer type.
        /// </summary>
        [SpecialName]
        internal new global::OcaMediaTransportNetworkAes67ConstructionParameters* op_Implicit()
        {
            // Nothing is converted: the address already held in base.Native is only reinterpreted
            // as the AES67 struct.
            return (global::OcaMediaTransportNetworkAes67ConstructionParameters*)(base.Native);
        }
        
        public static explicit operator OcaMediaTransportNetworkAes67ConstructionParameters(void* value)
        {
            // The raw pointer is cast without any check, so the caller must pass the address of a
            // native object of exactly this type.
            return new OcaMediaTransportNetworkAes67ConstructionParameters((global::OcaMediaTransportNetworkAes67ConstructionParameters*)value);
        }
        #endregion

    }
}

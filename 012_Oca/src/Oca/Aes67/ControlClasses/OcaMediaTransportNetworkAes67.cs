namespace Oca.Aes67.ControlClasses
{
    using CxxForwarderType = global::System.Runtime.CompilerServices.NativeCppClassAttribute;
    using MethodImpl = global::System.Runtime.CompilerServices.MethodImplOptions;
    using MethodImplAttribute = global::System.Runtime.CompilerServices.MethodImplAttribute;
    using AccessedThroughPropertyAttribute = global::System.Runtime.CompilerServices.AccessedThroughPropertyAttribute;
    using CompilerGeneratedAttribute = global::System.Runtime.CompilerServices.CompilerGeneratedAttribute;
    using MarshalAsAttribute = global::System.Runtime.InteropServices.MarshalAsAttribute;
    using UnmanagedType = global::System.Runtime.InteropServices.UnmanagedType;
    using CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using DllImportAttribute = global::System.Runtime.InteropServices.DllImportAttribute;
    
    /// <summary>
    /// Summary for OcaMediaTransportNetworkAes67
    /// </summary>
    public unsafe class OcaMediaTransportNetworkAes67 : global::Oca.Occ.ControlClasses.Networks.OcaMediaTransportNetwork
    {
        /// <summary>
        /// Initializes a new instance that wraps the given native object.
        /// </summary>
        private protected OcaMediaTransportNetworkAes67(global::OcaMediaTransportNetworkAes67* native) : 
                base((global::OcaMediaTransportNetwork*)native)
        {
        }
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        protected OcaMediaTransportNetworkAes67() : 
                base()
        {
        }
    }
}

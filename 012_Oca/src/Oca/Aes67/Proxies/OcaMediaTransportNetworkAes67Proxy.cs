namespace Oca.Aes67.Proxies
{
    using CxxForwarderType = global::System.Runtime.CompilerServices.NativeCppClassAttribute;
    using AccessedThroughPropertyAttribute = global::System.Runtime.CompilerServices.AccessedThroughPropertyAttribute;
    using CompilerGeneratedAttribute = global::System.Runtime.CompilerServices.CompilerGeneratedAttribute;
    using MarshalAsAttribute = global::System.Runtime.InteropServices.MarshalAsAttribute;
    using UnmanagedType = global::System.Runtime.InteropServices.UnmanagedType;
    using CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using DllImportAttribute = global::System.Runtime.InteropServices.DllImportAttribute;
    
    /// <summary>
    /// Summary for OcaMediaTransportNetworkAes67Proxy
    /// </summary>
    public unsafe class OcaMediaTransportNetworkAes67Proxy : global::Oca.Occ.Proxies.Networks.OcaMediaTransportNetworkProxy
    {
        /// <summary>
        /// Initializes a new instance that uses the given command handler controller.
        /// </summary>
        protected OcaMediaTransportNetworkAes67Proxy(global::Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : 
                base(controller)
        {
        }
    }
}

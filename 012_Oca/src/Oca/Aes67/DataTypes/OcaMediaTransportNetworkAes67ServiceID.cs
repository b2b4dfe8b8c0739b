/*
 * Gives the AES67 service ID wrapper value-style equality. Equals funnels non-null arguments
 * through the type's == operator, != negates that operator, and the hash comes from ServiceName
 * alone. Two marshalling members expose the native struct behind Native and wrap a raw pointer
 * into a new instance.
 */
namespace Oca.Aes67.DataTypes
{
    using CxxForwarderType = global::System.Runtime.CompilerServices.NativeCppClassAttribute;
    using SerializableAttribute = global::System.SerializableAttribute;
    using IEquatable = global::System.IEquatable<global::Oca.Aes67.DataTypes.OcaMediaTransportNetworkAes67ServiceID>;
    using MethodImpl = global::System.Runtime.CompilerServices.MethodImplOptions;
    using MethodImplAttribute = global::System.Runtime.CompilerServices.MethodImplAttribute;
    using SpecialName = global::System.Runtime.CompilerServices.SpecialNameAttribute;
    using AccessedThroughPropertyAttribute = global::System.Runtime.CompilerServices.AccessedThroughPropertyAttribute;
    using CompilerGeneratedAttribute = global::System.Runtime.CompilerServices.CompilerGeneratedAttribute;
    using MarshalAsAttribute = global::System.Runtime.InteropServices.MarshalAsAttribute;
    using UnmanagedType = global::System.Runtime.InteropServices.UnmanagedType;
    using CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using DllImportAttribute = global::System.Runtime.InteropServices.DllImportAttribute;
    
    /// <summary>
    /// Represents the AES67 media transport network service ID.
    /// </summary>
    [SerializableAttribute]
    public sealed unsafe partial class OcaMediaTransportNetworkAes67ServiceID : global::Oca.Occ.DataTypes.Network.OcaApplicationNetworkServiceID, global::System.IEquatable<OcaMediaTransportNetworkAes67ServiceID>
    {
        /// <summary>
        /// Returns a value indicating whether the current instance is equal to another instance of the same type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(global::System.Object obj)
        {
            // A null or differently typed argument becomes null here and therefore compares
            // unequal.
            OcaMediaTransportNetworkAes67ServiceID other = obj as global::Oca.Aes67.DataTypes.OcaMediaTransportNetworkAes67ServiceID;
            return this.Equals(other);
        }
        
        /// <summary>
        /// Returns a value indicating whether the current instance is equal to another instance of the same type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public System.Boolean Equals(global::Oca.Aes67.DataTypes.OcaMediaTransportNetworkAes67ServiceID other)
        {
            // Testing through object avoids calling the overloaded == with null, so null yields
            // false directly.
            bool ret_val = ((object)other != null);
            if (ret_val)
            {
                // Non-null values are compared by ==, the same operator that != negates below.
                ret_val = (this == other);
            }
            return ret_val;
        }
        
        /// <summary>
        /// Get the hashcode of this object.
        /// </summary>
        public sealed override global::System.Int32 GetHashCode()
        {
            // Only ServiceName feeds the hash, so any two IDs that == treats as equal must share a
            // service name for hashing to stay consistent with equality.
            int ret_val = ServiceName.GetHashCode();
            // Keeps the wrapper reachable until ServiceName has been read.
            System.GC.KeepAlive(this);
            return ret_val;
        }
        
        #region Marshalling functions
        [SpecialName]
        internal global::OcaMediaTransportNetworkAes67ServiceID* op_Implicit()
        {
            // Reinterprets base.Native as the AES67 service ID struct, without copying.
            return (global::OcaMediaTransportNetworkAes67ServiceID*)(base.Native);
        }
        
        public static explicit operator OcaMediaTransportNetworkAes67ServiceID(void* value)
        {
            // The cast does no checking, so the pointer must address a native AES67 service ID.
            return new OcaMediaTransportNetworkAes67ServiceID((global::OcaMediaTransportNetworkAes67ServiceID*)value);
        }
        #endregion

        #region Forwarders
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OcaMediaTransportNetworkAes67ServiceID lhs, OcaMediaTransportNetworkAes67ServiceID rhs)
        {
            // A pure negation of ==, so the two operators always give opposite answers for the
            // same pair.
            return (!(lhs == rhs));
        }
        #endregion

    }
}

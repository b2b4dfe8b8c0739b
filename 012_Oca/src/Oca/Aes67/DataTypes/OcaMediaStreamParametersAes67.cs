/*
 * Wraps a native AES67 media stream parameter record behind typed properties and gives it
 * value-style equality and hashing. Each getter casts Native to the AES67 struct, reads one field
 * through a Module1 accessor, converts the raw result to its OCA data type and then keeps the
 * wrapper alive until the read has returned. LinkOffset and PayloadType can also be written back
 * through a second accessor each. Equals routes through the type's == operator, != is defined as
 * its negation, and GetHashCode folds thirteen property hashes, inherited ones included, into one
 * XOR.
 */
namespace Oca.Aes67.DataTypes
{
    using CxxForwarderType = global::System.Runtime.CompilerServices.NativeCppClassAttribute;
    using SerializableAttribute = global::System.SerializableAttribute;
    using IEquatable = global::System.IEquatable<global::Oca.Aes67.DataTypes.OcaMediaStreamParametersAes67>;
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
    /// Represents the AES67 media stream parameters.
    /// </summary>
    [SerializableAttribute]
    public sealed unsafe partial class OcaMediaStreamParametersAes67 : global::Oca.Occ.DataTypes.Network.MediaStream.OcaMediaStreamParameters, global::System.IEquatable<OcaMediaStreamParametersAes67>
    {
        /// <summary>
        /// <para>
        /// SdpVersion
        /// </para>
        /// <para>
        /// { get; }
        /// </para>
        /// </summary>
        public global::Oca.Occ.DataTypes.OcaUint16 SdpVersion
        {
            get
            {
                // Every getter in this type follows this pattern: view Native as the AES67 struct,
                // call the Module1 accessor, then cast the raw value to the OCA wrapper type
                // before returning it.
                global::Oca.Occ.DataTypes.OcaUint16 ret_val = (global::Oca.Occ.DataTypes.OcaUint16)(global::Module1.bkm(((global::OcaMediaStreamParametersAes67*)(this.Native))));
                // KeepAlive comes after the native call so this wrapper stays reachable until the
                // read finishes. Without it the collector could reclaim the object while its
                // Native pointer is still being read.
                System.GC.KeepAlive(this);
                return ret_val;
            }
        }
        
        /// <summary>
        /// <para>
        /// SessionID
        /// </para>
        /// <para>
        /// { get; }
        /// </para>
        /// </summary>
        public global::Oca.Occ.DataTypes.OcaUint64 SessionID
        {
            get
            {
                // SessionID and SessionVersion below are both 64-bit reads, each through its own
                // Module1 accessor.
                global::Oca.Occ.DataTypes.OcaUint64 ret_val = (global::Oca.Occ.DataTypes.OcaUint64)(global::Module1.bko(((global::OcaMediaStreamParametersAes67*)(this.Native))));
                System.GC.KeepAlive(this);
                return ret_val;
            }
        }
        
        /// <summary>
        /// <para>
        /// SessionVersion
        /// </para>
        /// <para>
        /// { get; }
        /// </para>
        /// </summary>
        public global::Oca.Occ.DataTypes.OcaUint64 SessionVersion
        {
            get
            {
                global::Oca.Occ.DataTypes.OcaUint64 ret_val = (global::Oca.Occ.DataTypes.OcaUint64)(global::Module1.bkp(((global::OcaMediaStreamParametersAes67*)(this.Native))));
                System.GC.KeepAlive(this);
                return ret_val;
            }
        }
        
        /// <summary>
        /// <para>
        /// TimeToLive
        /// </para>
        /// <para>
        /// { get; }
        /// </para>
        /// </summary>
        public global::Oca.Occ.DataTypes.OcaUint8 TimeToLive
        {
            get
            {
                global::Oca.Occ.DataTypes.OcaUint8 ret_val = (global::Oca.Occ.DataTypes.OcaUint8)(global::Module1.bkt(((global::OcaMediaStreamParametersAes67*)(this.Native))));
                System.GC.KeepAlive(this);
                return ret_val;
            }
        }
        
        /// <summary>
        /// <para>
        /// PacketTime
        /// </para>
        /// <para>
        /// { get; }
        /// </para>
        /// </summary>
        public global::Oca.Occ.DataTypes.Worker.OcaTimeInterval PacketTime
        {
            get
            {
                // PacketTime comes back as a raw value and is cast to OcaTimeInterval. The
                // LinkOffset setter below shows that this type also converts to Single.
                global::Oca.Occ.DataTypes.Worker.OcaTimeInterval ret_val = (global::Oca.Occ.DataTypes.Worker.OcaTimeInterval)(global::Module1.bkv(((global::OcaMediaStreamParametersAes67*)(this.Native))));
                System.GC.KeepAlive(this);
                return ret_val;
            }
        }
        
        /// <summary>
        /// <para>
        /// Offset
        /// </para>
        /// <para>
        /// { get; }
        /// </para>
        /// </summary>
        public global::Oca.Occ.DataTypes.OcaUint32 Offset
        {
            get
            {
                global::Oca.Occ.DataTypes.OcaUint32 ret_val = (global::Oca.Occ.DataTypes.OcaUint32)(global::Module1.bkw(((global::OcaMediaStreamParametersAes67*)(this.Native))));
                System.GC.KeepAlive(this);
                return ret_val;
            }
        }
        
        /// <summary>
        /// <para>
        /// LinkOffset
        /// </para>
        /// <para>
        /// { get; set; }
        /// </para>
        /// </summary>
        public global::Oca.Occ.DataTypes.Worker.OcaTimeInterval LinkOffset
        {
            get
            {
                // LinkOffset is the only time interval here that can also be written; reading and
                // writing use two different Module1 accessors.
                global::Oca.Occ.DataTypes.Worker.OcaTimeInterval ret_val = (global::Oca.Occ.DataTypes.Worker.OcaTimeInterval)(global::Module1.bkx(((global::OcaMediaStreamParametersAes67*)(this.Native))));
                System.GC.KeepAlive(this);
                return ret_val;
            }
            set
            {
                // The interval is converted to a plain Single before the call, so the native
                // setter receives a float and not the managed wrapper.
                global::Module1.bky(((global::OcaMediaStreamParametersAes67*)(this.Native)), (global::System.Single)(value));
                // KeepAlive follows the write for the same reason as in the getters: the object
                // must outlive the native call that uses its pointer.
                System.GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// <para>
        /// PayloadType
        /// </para>
        /// <para>
        /// { get; set; }
        /// </para>
        /// </summary>
        public global::Oca.Occ.DataTypes.OcaUint8 PayloadType
        {
            get
            {
                global::Oca.Occ.DataTypes.OcaUint8 ret_val = (global::Oca.Occ.DataTypes.OcaUint8)(global::Module1.bkz(((global::OcaMediaStreamParametersAes67*)(this.Native))));
                System.GC.KeepAlive(this);
                return ret_val;
            }
            set
            {
                // The OcaUint8 is narrowed to a Byte before crossing into native code.
                global::Module1.bla(((global::OcaMediaStreamParametersAes67*)(this.Native)), (global::System.Byte)(value));
                System.GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Returns a value indicating whether the current instance is equal to another instance of the same type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(global::System.Object obj)
        {
            // The as operator yields null for a null argument or for any object that is not this
            // exact type, and the typed Equals then returns false.
            OcaMediaStreamParametersAes67 other = obj as global::Oca.Aes67.DataTypes.OcaMediaStreamParametersAes67;
            return this.Equals(other);
        }
        
        /// <summary>
        /// Returns a value indicating whether the current instance is equal to another instance of the same type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public System.Boolean Equals(global::Oca.Aes67.DataTypes.OcaMediaStreamParametersAes67 other)
        {
            // Casting to object makes this a plain reference null test, so a null argument returns
            // false without ever reaching the type's own == operator.
            bool ret_val = ((object)other != null);
            if (ret_val)
            {
                // The verdict for non-null values comes from the type's == operator. Since !=
                // below is its negation, Equals, == and != stay consistent for non-null values.
                ret_val = (this == other);
            }
            return ret_val;
        }
        
        /// <summary>
        /// Get the hashcode of this object.
        /// </summary>
        public sealed override global::System.Int32 GetHashCode()
        {
            // Int32.GetHashCode returns the number itself, so each step below is a plain XOR of
            // the running value with the next property's hash, and the order of the steps does not
            // change the result. For example, if UserName hashed to 12 and PayloadType to 5, with
            // every other hash 0, the result would be 12 ^ 5 = 9.
            int n2 = UserName.GetHashCode();
            int n1 = (n2.GetHashCode()) ^ (OriginAddress.GetHashCode());
            int n0 = (SessionName.GetHashCode()) ^ (n1.GetHashCode());
            int n5 = (n0.GetHashCode()) ^ (DestinationAddress.GetHashCode());
            int n4 = (n5.GetHashCode()) ^ (MediaLabel.GetHashCode());
            // PayloadType and LinkOffset are the two writable properties. Setting either one
            // changes the hash of an object that may already sit in a hashed collection.
            int n3 = (n4.GetHashCode()) ^ ((PayloadType).GetHashCode());
            int n8 = (n3.GetHashCode()) ^ ((LinkOffset).GetHashCode());
            int n7 = (n8.GetHashCode()) ^ ((Offset).GetHashCode());
            int n6 = (n7.GetHashCode()) ^ ((PacketTime).GetHashCode());
            int n11 = (n6.GetHashCode()) ^ ((TimeToLive).GetHashCode());
            int n10 = (n11.GetHashCode()) ^ ((SessionVersion).GetHashCode());
            int n9 = (n10.GetHashCode()) ^ ((SessionID).GetHashCode());
            // SdpVersion is the last of thirteen hashes folded in. A property that is not added to
            // this chain does not affect the hash at all.
            int n12 = (n9.GetHashCode()) ^ ((SdpVersion).GetHashCode());
            // KeepAlive sits after the final property read, because each of those reads goes
            // through the Native pointer.
            System.GC.KeepAlive(this);
            return n12;
        }
        
        #region Marshalling functions
        [SpecialName]
        internal global::OcaMediaStreamParametersAes67* op_Implicit()
        {
            // Returns the same address as base.Native, only reinterpreted as the AES67 stream
            // parameter struct.
            return (global::OcaMediaStreamParametersAes67*)(base.Native);
        }
        
        public static explicit operator OcaMediaStreamParametersAes67(void* value)
        {
            // The pointer is cast unchecked, so it must point to a native AES67 stream parameter
            // object.
            return new OcaMediaStreamParametersAes67((global::OcaMediaStreamParametersAes67*)value);
        }
        #endregion

        #region Forwarders
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OcaMediaStreamParametersAes67 lhs, OcaMediaStreamParametersAes67 rhs)
        {
            // Defined only as the negation of ==, so any change to equality belongs in the ==
            // operator.
            return (!(lhs == rhs));
        }
        #endregion

    }
}

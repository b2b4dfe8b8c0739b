using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;

using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes.Network
{
    /// <summary>
    /// Represents the OcaNetworkIxlatoNodeID type
    /// </summary>        /// <remarks>
    /// This data type is no longer used since AES70-2018. It is retained for backwards compatibility.
    /// </remarks>
    [Serializable()]
    [Obsolete("This data type is no longer used since AES70-2018. It is retained for backwards compatibility.")]
    public sealed partial class OcaNetworkIxlatoNodeID
        : OcaNetworkNodeID, System.IEquatable<OcaNetworkIxlatoNodeID>
    {

        /// <summary>
        /// Constructs an instance using a native pointer (used internally by CLI/C++).
        /// </summary>
        /// <param name="native">native object</param>
        private unsafe OcaNetworkIxlatoNodeID(global::OcaNetworkIxlatoNodeID* native)
        {
            // Reserve 32 bytes and construct the native node ID in place; on failure it is freed
            // with the same size.
            global::OcaNetworkIxlatoNodeID* temp = (global::OcaNetworkIxlatoNodeID*)NativeMethods.@new((ulong)32u);
            bool flag = false;
            global::OcaNetworkIxlatoNodeID* ptr;
            try
            {
                // Copies from the given pointer into the new block, so this wrapper owns its own
                // native object.
                ptr = temp == null ? null : NativeMethods.OcaNetworkIxlatoNodeID_OcaNetworkIxlatoNodeID_3(temp, native);
                flag = true;
            }
            finally
            {
                // Frees the block only when construction threw.
                if (!flag)
                    NativeMethods.delete((void*)temp, (ulong)32u);
            }
            // Stored in the base class as the base native type; op_Implicit casts it back.
            this.Native = (global::OcaNetworkNodeID*)ptr;
            GC.KeepAlive((object)this);
        }

        /// <summary>
        /// Constructs an instance using a SerializationInfo and a StreamingContext.
        /// DO NOT USE
        /// </summary>
        /// <param name="info">A SerializationInfo instance containing the serialized information.</param>
        /// <param name="context">A StreamingContext containing the serialization context.</param>
        internal unsafe OcaNetworkIxlatoNodeID(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Replaces the handle produced by the base serialization constructor with the one
            // returned by the derived native routine.
            this.Native = (global::OcaNetworkNodeID*)NativeMethods.OcaNetworkIxlatoNodeID_OcaNetworkIxlatoNodeID_2(this.Native);
            GC.KeepAlive((object)this);
        }

        /// <summary>
        /// Constructs a <see cref="OcaNetworkIxlatoNodeID"/> as a copy of another <see cref="OcaNetworkIxlatoNodeID"/>.
        /// </summary>
        /// <param name="source">
        /// A <see cref="OcaNetworkIxlatoNodeID"/> containing the property values to create this instance from.
        /// </param>
        public unsafe OcaNetworkIxlatoNodeID(OcaNetworkIxlatoNodeID source)
        {
            // Validated before allocation, so a null source reserves no native memory.
            if (null == (object)source)
                throw new ArgumentNullException("source");
            global::OcaNetworkIxlatoNodeID* temp = (global::OcaNetworkIxlatoNodeID*)NativeMethods.@new((ulong)32u);
            bool flag = false;
            global::OcaNetworkIxlatoNodeID* ptr;
            try
            {
                // The source handle is cast back to the derived native type before copying.
                ptr = temp == null ? null : NativeMethods.OcaNetworkIxlatoNodeID_OcaNetworkIxlatoNodeID_3(temp, (global::OcaNetworkIxlatoNodeID*)source.Native);
                flag = true;
            }
            finally
            {
                if (!flag)
                    NativeMethods.delete((void*)temp, (ulong)32u);
            }
            this.Native = (global::OcaNetworkNodeID*)ptr;
            // Keeps source alive until its handle has been copied.
            GC.KeepAlive((object)source);
            GC.KeepAlive((object)this);
        }

        /// <summary>
        /// Constructs a <see cref="OcaNetworkIxlatoNodeID"/> with the following parameters:
        /// </summary>
        /// <param name="nodeID">
        /// A <see cref="OcaString"/> to set as the NodeID property for the new instance
        /// </param>
        public unsafe OcaNetworkIxlatoNodeID(OcaString nodeID)
        {
            // Validated before allocation, so a null node ID reserves no native memory.
            if (null == (object)nodeID)
                throw new ArgumentNullException("nodeID");
            global::OcaNetworkIxlatoNodeID* temp = (global::OcaNetworkIxlatoNodeID*)NativeMethods.@new((ulong)32u);
            bool flag = false;
            global::OcaNetworkIxlatoNodeID* ptr;
            try
            {
                // The string's native handle is used during this call only; KeepAlive below keeps
                // nodeID reachable.
                ptr = temp == null ? null : NativeMethods.OcaNetworkIxlatoNodeID_OcaNetworkIxlatoNodeID_3(temp, nodeID.op_Implicit());
                flag = true;
            }
            finally
            {
                if (!flag)
                    NativeMethods.delete((void*)temp, (ulong)32u);
            }
            // Stored only after construction succeeded; a null allocation leaves a null handle.
            this.Native = (global::OcaNetworkNodeID*)ptr;
            GC.KeepAlive((object)nodeID);
            GC.KeepAlive((object)this);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param><filterpriority>2</filterpriority>
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            // Instances of other types, including the base node ID, become null and compare
            // unequal.
            OcaNetworkIxlatoNodeID other = obj as OcaNetworkIxlatoNodeID;
            return this.Equals(other);
        }

        /// <summary>
        /// Determines if this instance is equal to another instance
        /// </summary>
        /// <param name="other">The instance to compare to</param>
        /// <returns><c>true</c> if the two instances are equal; otherwise <c>false</c></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaNetworkIxlatoNodeID other)
        {
            // first, check if any are null
            bool result = null != (object)other;
            // Null never equals an existing instance.
            if (result)
            {
                // since none are null, use the equality operator to
                // check the properties
                result = this == other;
            }
            return result;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public sealed override int GetHashCode()
        {
            // Hashes only NodeID; equal native values are expected to share it.
            int hashCode = this.NodeID.GetHashCode();
            GC.KeepAlive((object)this);
            return hashCode;
        }

        /// <summary>
        /// Performs an implicit conversion from <see cref="OcaNetworkIxlatoNodeID"/> to the unmanaged type.
        /// </summary>
        /// <returns>The result of the conversion.</returns>
        [System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaNetworkIxlatoNodeID* op_Implicit()
        {
            // Returns the stored handle cast to the derived type, without copying.
            return (global::OcaNetworkIxlatoNodeID*)this.Native;
        }

        /// <summary>
        /// Performs an explicit conversion from the unmanaged type to <see cref="OcaNetworkIxlatoNodeID"/>.
        /// </summary>
        /// <param name="value">The unmanaged value to convert.</param>
        /// <returns>The result of the conversion.</returns>
        public static unsafe explicit operator OcaNetworkIxlatoNodeID(void* value)
        {
            // Creates a wrapper that holds its own copy of the native value.
            return new OcaNetworkIxlatoNodeID((global::OcaNetworkIxlatoNodeID*)value);
        }

        /// <summary>
        /// Determines whether the specified object instances are considered equal.
        /// </summary>
        /// <param name="lhs">The lhs.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns><c>true</c> if the specified objects are equal; otherwise, <c>false</c>.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool operator ==(OcaNetworkIxlatoNodeID lhs, OcaNetworkIxlatoNodeID rhs)
        {
            // Both null gives true, one null gives false, otherwise the native routine compares.
            bool flag = false;
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                    flag = NativeMethods.operator_Equals(lhs.Native, rhs.Native);
            }
            else if (null == (object)rhs)
                flag = true;
            // Keeps both operands alive until the native comparison has finished.
            GC.KeepAlive((object)lhs);
            GC.KeepAlive((object)rhs);
            return flag;
        }

        /// <summary>
        /// Determines whether the specified object instances are considered unequal.
        /// </summary>
        /// <param name="lhs">The lhs.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns><c>true</c> if the specified objects are unequal; otherwise, <c>false</c>.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OcaNetworkIxlatoNodeID lhs, OcaNetworkIxlatoNodeID rhs)
        {
            // Always the inverse of ==.
            return (byte)(!((OcaNetworkIxlatoNodeID)lhs == rhs) ? 1 : 0) != 0;
        }
    }
}

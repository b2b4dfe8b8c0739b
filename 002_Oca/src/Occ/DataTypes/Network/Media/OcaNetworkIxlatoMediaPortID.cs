using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;

using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes.Network.Media
{
    /// <summary>
    /// Represents the OcaNetworkIxlatoMediaPortID type
    /// </summary>        /// <remarks>
    /// This data type is no longer used since AES70-2018. It is retained for backwards compatibility.
    /// </remarks>
    [Serializable()]
    [Obsolete("This data type is no longer used since AES70-2018. It is retained for backwards compatibility.")]
    public sealed partial class OcaNetworkIxlatoMediaPortID
        : OcaNetworkMediaPortID, System.IEquatable<OcaNetworkIxlatoMediaPortID>
    {

        /// <summary>
        /// Constructs an instance using a native pointer (used internally by CLI/C++).
        /// </summary>
        /// <param name="native">native object</param>
        private unsafe OcaNetworkIxlatoMediaPortID(global::OcaNetworkIxlatoMediaPortID* native)
        {
            // Same allocate-then-construct pattern as the public constructors: 32 bytes, freed
            // with the same size on failure.
            global::OcaNetworkIxlatoMediaPortID* temp = (global::OcaNetworkIxlatoMediaPortID*)NativeMethods.@new((ulong)32u);
            bool flag = false;
            global::OcaNetworkIxlatoMediaPortID* ptr;
            try
            {
                // The native value is copied into the new block, so this instance owns its own
                // native object, separate from the pointer passed in.
                ptr = temp == null ? null : NativeMethods.OcaNetworkIxlatoMediaPortID_OcaNetworkIxlatoMediaPortID_3(temp, native);
                flag = true;
            }
            finally
            {
                // Frees the block only if the in-place construction threw.
                if (!flag)
                    NativeMethods.delete((void*)temp, (ulong)32u);
            }
            // The handle is stored through the base class setter, typed as the base native type;
            // op_Implicit casts it back.
            this.Native = (global::OcaNetworkMediaPortID*)ptr;
            GC.KeepAlive((object)this);
        }

        /// <summary>
        /// Constructs an instance using a SerializationInfo and a StreamingContext.
        /// DO NOT USE
        /// </summary>
        /// <param name="info">A SerializationInfo instance containing the serialized information.</param>
        /// <param name="context">A StreamingContext containing the serialization context.</param>
        internal unsafe OcaNetworkIxlatoMediaPortID(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Takes the handle the base serialization constructor set up and passes it through the
            // derived native routine, then stores the result in its place.
            this.Native = (global::OcaNetworkMediaPortID*)NativeMethods.OcaNetworkIxlatoMediaPortID_OcaNetworkIxlatoMediaPortID_2(this.Native);
            GC.KeepAlive((object)this);
        }

        /// <summary>
        /// Constructs a <see cref="OcaNetworkIxlatoMediaPortID"/> as a copy of another <see cref="OcaNetworkIxlatoMediaPortID"/>.
        /// </summary>
        /// <param name="source">
        /// A <see cref="OcaNetworkIxlatoMediaPortID"/> containing the property values to create this instance from.
        /// </param>
        public unsafe OcaNetworkIxlatoMediaPortID(OcaNetworkIxlatoMediaPortID source)
        {
            // Checked before any native memory is reserved, so a null source allocates nothing.
            if (null == (object)source)
                throw new ArgumentNullException("source");
            global::OcaNetworkIxlatoMediaPortID* temp = (global::OcaNetworkIxlatoMediaPortID*)NativeMethods.@new((ulong)32u);
            bool flag = false;
            global::OcaNetworkIxlatoMediaPortID* ptr;
            try
            {
                // The source handle is cast from the base native type back to the derived one
                // before copying.
                ptr = temp == null ? null : NativeMethods.OcaNetworkIxlatoMediaPortID_OcaNetworkIxlatoMediaPortID_3(temp, (global::OcaNetworkIxlatoMediaPortID*)source.Native);
                flag = true;
            }
            finally
            {
                if (!flag)
                    NativeMethods.delete((void*)temp, (ulong)32u);
            }
            this.Native = (global::OcaNetworkMediaPortID*)ptr;
            // Keeps source alive until its native handle has been copied.
            GC.KeepAlive((object)source);
            GC.KeepAlive((object)this);
        }

        /// <summary>
        /// Constructs a <see cref="OcaNetworkIxlatoMediaPortID"/> with the following parameters:
        /// </summary>
        /// <param name="portID">
        /// A <see cref="OcaString"/> to set as the PortID property for the new instance
        /// </param>
        public unsafe OcaNetworkIxlatoMediaPortID(OcaString portID)
        {
            // Checked before allocation, so a null port ID allocates nothing.
            if (null == (object)portID)
                throw new ArgumentNullException("portID");
            global::OcaNetworkIxlatoMediaPortID* temp = (global::OcaNetworkIxlatoMediaPortID*)NativeMethods.@new((ulong)32u);
            bool flag = false;
            global::OcaNetworkIxlatoMediaPortID* ptr;
            try
            {
                // The string's native handle is used only during this call; KeepAlive below holds
                // portID until it finishes.
                ptr = temp == null ? null : NativeMethods.OcaNetworkIxlatoMediaPortID_OcaNetworkIxlatoMediaPortID_3(temp, portID.op_Implicit());
                flag = true;
            }
            finally
            {
                if (!flag)
                    NativeMethods.delete((void*)temp, (ulong)32u);
            }
            // Stored only after construction succeeded; a null allocation leaves a null handle.
            this.Native = (global::OcaNetworkMediaPortID*)ptr;
            GC.KeepAlive((object)portID);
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
            // Objects of other types, including the base port ID type, convert to null here and so
            // compare unequal.
            OcaNetworkIxlatoMediaPortID other = obj as OcaNetworkIxlatoMediaPortID;
            return this.Equals(other);
        }

        /// <summary>
        /// Determines if this instance is equal to another instance
        /// </summary>
        /// <param name="other">The instance to compare to</param>
        /// <returns><c>true</c> if the two instances are equal; otherwise <c>false</c></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaNetworkIxlatoMediaPortID other)
        {
            // first, check if any are null
            bool result = null != (object)other;
            // Null is never equal to an existing instance.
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
            // Hashes only PortID, so instances that compare equal on the native side should also
            // share PortID for lookups to work.
            int hashCode = this.PortID.GetHashCode();
            GC.KeepAlive((object)this);
            return hashCode;
        }

        /// <summary>
        /// Performs an implicit conversion from <see cref="OcaNetworkIxlatoMediaPortID"/> to the unmanaged type.
        /// </summary>
        /// <returns>The result of the conversion.</returns>
        [System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaNetworkIxlatoMediaPortID* op_Implicit()
        {
            // Returns the stored handle cast to the derived type, without copying; valid only
            // while this instance lives.
            return (global::OcaNetworkIxlatoMediaPortID*)this.Native;
        }

        /// <summary>
        /// Performs an explicit conversion from the unmanaged type to <see cref="OcaNetworkIxlatoMediaPortID"/>.
        /// </summary>
        /// <param name="value">The unmanaged value to convert.</param>
        /// <returns>The result of the conversion.</returns>
        public static unsafe explicit operator OcaNetworkIxlatoMediaPortID(void* value)
        {
            // Builds a new wrapper around its own copy of the native value.
            return new OcaNetworkIxlatoMediaPortID((global::OcaNetworkIxlatoMediaPortID*)value);
        }

        /// <summary>
        /// Determines whether the specified object instances are considered equal.
        /// </summary>
        /// <param name="lhs">The lhs.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns><c>true</c> if the specified objects are equal; otherwise, <c>false</c>.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool operator ==(OcaNetworkIxlatoMediaPortID lhs, OcaNetworkIxlatoMediaPortID rhs)
        {
            // Two nulls are equal, exactly one null is not equal, and two non-null values are
            // compared by the native equality routine.
            bool flag = false;
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                    flag = NativeMethods.operator_Equals(lhs.Native, rhs.Native);
            }
            else if (null == (object)rhs)
                flag = true;
            // Both wrappers stay reachable until the native comparison has finished with their
            // handles.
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
        public static bool operator !=(OcaNetworkIxlatoMediaPortID lhs, OcaNetworkIxlatoMediaPortID rhs)
        {
            // Always the negation of ==, including for null operands.
            return (byte)(!((OcaNetworkIxlatoMediaPortID)lhs == rhs) ? 1 : 0) != 0;
        }
    }
}

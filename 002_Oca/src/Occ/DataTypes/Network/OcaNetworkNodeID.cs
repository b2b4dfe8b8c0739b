using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;

using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes.Network
{
    /// <summary>
    /// Represents the OcaNetworkNodeID type
    /// </summary>        /// <remarks>
    /// This data type is no longer used since AES70-2018. It is retained for backwards compatibility.
    /// </remarks>
    [Serializable()]
    [Obsolete("This data type is no longer used since AES70-2018. It is retained for backwards compatibility.")]
    public partial class OcaNetworkNodeID
        : ISerializable, System.IEquatable<OcaNetworkNodeID>
    {

        /// <summary>
        /// Holds the native handle
        /// </summary>
        [SecurityCritical()]
        private unsafe global::OcaNetworkNodeID* m_native;

        /// <summary>
        /// DO NOT USE
        /// </summary>
        protected unsafe OcaNetworkNodeID()
        {
            // The handle starts null; derived classes assign it through Native.
            m_native = null;
        }

        /// <summary>
        /// Constructs a <see cref="OcaNetworkNodeID"/> as a copy of another <see cref="OcaNetworkNodeID"/>.
        /// </summary>
        /// <param name="source">
        /// A <see cref="OcaNetworkNodeID"/> containing the property values to create this instance from.
        /// </param>
        public unsafe OcaNetworkNodeID(OcaNetworkNodeID source)
        {
            m_native = null;
            if (null == (object)source)
                throw new ArgumentNullException("source");
            // Allocate 32 bytes and construct in place; delete uses the same size if construction
            // fails.
            global::OcaNetworkNodeID* temp = (global::OcaNetworkNodeID*)NativeMethods.@new((ulong)32u);
            bool flag = false;
            global::OcaNetworkNodeID* ptr;
            try
            {
                // A null allocation skips construction and leaves a null handle.
                ptr = temp == null ? null : NativeMethods.OcaNetworkNodeID_OcaNetworkNodeID_1(temp, source.m_native);
                flag = true;
            }
            finally
            {
                // Releases the block only when the native copy threw.
                if (!flag)
                    NativeMethods.delete((void*)temp, (ulong)32u);
            }
            // Assigned only after construction has completed.
            this.m_native = ptr;
            GC.KeepAlive((object)source);
            GC.KeepAlive((object)this);
        }

        /// <summary>
        /// Constructs a <see cref="OcaNetworkNodeID"/> with the following parameters:
        /// </summary>
        /// <param name="value">
        /// A <see cref="OcaBlob"/> to set as the Value property for the new instance
        /// </param>
        public unsafe OcaNetworkNodeID(OcaBlob value)
        {
            // Cleared before validation, so the field is defined even if the constructor throws.
            this.m_native = null;
            if (null == (object)value)
                throw new ArgumentNullException("value");
            global::OcaNetworkNodeID* temp = (global::OcaNetworkNodeID*)NativeMethods.@new((ulong)32u);
            bool flag = false;
            global::OcaNetworkNodeID* ptr;
            try
            {
                // The blob's handle is read during this call; KeepAlive below keeps value
                // reachable until it returns.
                ptr = temp == null ? null : NativeMethods.OcaNetworkNodeID_OcaNetworkNodeID_1(temp, value.op_Implicit());
                flag = true;
            }
            finally
            {
                if (!flag)
                    NativeMethods.delete((void*)temp, (ulong)32u);
            }
            this.m_native = ptr;
            GC.KeepAlive((object)value);
            GC.KeepAlive((object)this);
        }

        /// <summary>
        /// Gets the value of the Value property.
        /// </summary>
        /// <value>
        /// The value of the Value property for this instance.
        /// </value>
        public unsafe OcaBlob Value
        {
            get
            {
                // Each read builds a new managed blob from the native value.
                OcaBlob ocaBlob = (OcaBlob)NativeMethods.OcaNetworkNodeID_OcaNetworkNodeID_2(this.m_native);
                GC.KeepAlive((object)this);
                return ocaBlob;
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param><filterpriority>2</filterpriority>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // Subclass instances are accepted by this cast; other types become null.
            OcaNetworkNodeID other = obj as OcaNetworkNodeID;
            return this.Equals(other);
        }

        /// <summary>
        /// Determines if this instance is equal to another instance
        /// </summary>
        /// <param name="other">The instance to compare to</param>
        /// <returns><c>true</c> if the two instances are equal; otherwise <c>false</c></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Equals(OcaNetworkNodeID other)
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
        public override int GetHashCode()
        {
            // Hash is based on Value only.
            int hashCode = this.Value.GetHashCode();
            GC.KeepAlive((object)this);
            return hashCode;
        }

        /// <summary>
        /// Performs an implicit conversion from <see cref="OcaNetworkNodeID"/> to the unmanaged type.
        /// </summary>
        /// <returns>The result of the conversion.</returns>
        [System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaNetworkNodeID* op_Implicit()
        {
            // Returns the stored handle itself; the caller must not free it or use it after this
            // instance is gone.
            return this.m_native;
        }

        /// <summary>
        /// Performs an explicit conversion from the unmanaged type to <see cref="OcaNetworkNodeID"/>.
        /// </summary>
        /// <param name="value">The unmanaged value to convert.</param>
        /// <returns>The result of the conversion.</returns>
        public static unsafe explicit operator OcaNetworkNodeID(void* value)
        {
            // Wraps the native value through the pointer constructor.
            return new OcaNetworkNodeID((global::OcaNetworkNodeID*)value);
        }

        /// <summary>
        /// Determines whether the specified object instances are considered equal.
        /// </summary>
        /// <param name="lhs">The lhs.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns><c>true</c> if the specified objects are equal; otherwise, <c>false</c>.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool operator ==(OcaNetworkNodeID lhs, OcaNetworkNodeID rhs)
        {
            // Both null gives true, one null gives false, otherwise the native routine decides.
            bool flag = false;
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                    flag = NativeMethods.operator_Equals(lhs.m_native, rhs.m_native);
            }
            else if (null == (object)rhs)
                flag = true;
            // Keeps both operands alive until the native call has used their handles.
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
        public static bool operator !=(OcaNetworkNodeID lhs, OcaNetworkNodeID rhs)
        {
            // Always the inverse of ==.
            return (byte)(!((OcaNetworkNodeID)lhs == rhs) ? 1 : 0) != 0;
        }

        /// <summary>
        /// Gets or sets the unmanaged handle
        /// </summary>
        private protected unsafe global::OcaNetworkNodeID* Native
        {
            get
            {
                return this.m_native;
            }
            // The derived constructors use this setter to store their handle, since the field is
            // private.
            set
            {
                this.m_native = value;
            }
        }

        /// <summary>
        /// DO NOT USE
        /// </summary>
        /// <param name="disposing"></param>
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            this.TakenCareOfDestruction();
        }
    }
}

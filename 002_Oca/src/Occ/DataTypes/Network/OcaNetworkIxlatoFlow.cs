using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using Oca.Occ.DataTypes.Helpers;
using Oca.Occ.DataTypes.Framework;

namespace Oca.Occ.DataTypes.Network
{
    /// <summary>
    /// Represents the OcaNetworkIxlatoFlow type
    /// </summary>
    /// <remarks>
    /// This data type is no longer used since AES70-2018. It is retained for backwards compatibility.
    /// </remarks>
    [Serializable()]
    [Obsolete("This data type is no longer used since AES70-2018. It is retained for backwards compatibility.")]
    public partial class OcaNetworkIxlatoFlow
        : ISerializable, System.IEquatable<OcaNetworkIxlatoFlow>
    {

        /// <summary>
        /// Holds the native handle
        /// </summary>
        [SecurityCritical()]
        private unsafe global::OcaNetworkIxlatoFlow* m_native;

        /// <summary>
        /// DO NOT USE
        /// </summary>
        protected unsafe OcaNetworkIxlatoFlow()
        {
            this.m_native = null;
        }

        /// <summary>
        /// Constructs a <see cref="OcaNetworkIxlatoFlow"/> as a copy of another <see cref="OcaNetworkIxlatoFlow"/>.
        /// </summary>
        /// <param name="source">
        /// A <see cref="OcaNetworkIxlatoFlow"/> containing the property values to create this instance from.
        /// </param>
        public unsafe OcaNetworkIxlatoFlow(OcaNetworkIxlatoFlow source)
        {
            this.m_native = null;
            if (null == (object)source)
                throw new ArgumentNullException("source");
            // Reserve 32 bytes of native memory first, then construct the native object in place;
            // the same size is passed to delete so the free matches the allocation.
            global::OcaNetworkIxlatoFlow* temp = (global::OcaNetworkIxlatoFlow*)NativeMethods.@new((ulong)32u);
            // Set only after the in-place copy returns, so the finally block can tell whether
            // construction completed.
            bool flag = false;
            global::OcaNetworkIxlatoFlow* ptr;
            try
            {
                // If the allocation returned null, the copy is skipped and this instance ends up
                // holding a null handle instead of throwing here.
                ptr = temp == null ? null : NativeMethods.OcaNetworkIxlatoFlow_OcaNetworkIxlatoFlow_1(temp, source.m_native);
                flag = true;
            }
            finally
            {
                // Frees the raw block only when the native copy threw; on success the block now
                // belongs to this instance.
                if (!flag)
                    NativeMethods.delete((void*)temp, (ulong)32u);
            }
            // Store the handle only after construction has fully succeeded, so a failed copy
            // leaves the field null.
            this.m_native = ptr;
            // Keeps source reachable until its native handle has been read and copied, so it
            // cannot be collected while the copy is still running.
            GC.KeepAlive((object)source);
            GC.KeepAlive((object)this);
        }

        /// <summary>
        /// Gets the value of the FlowID property.
        /// </summary>
        /// <value>
        /// The value of the FlowID property for this instance.
        /// </value>
        public unsafe OcaUint16 FlowID
        {
            get
            {
                // The native value is read before KeepAlive, so this wrapper stays reachable for
                // the whole native call.
                ushort ret = NativeMethods.OcaNetworkIxlatoFlow_FlowID_1(this.m_native);
                OcaUint16 local = (OcaUint16)ret;
                GC.KeepAlive((object)this);
                return local;
            }
        }

        /// <summary>
        /// Gets the value of the MediaPorts property.
        /// </summary>
        /// <value>
        /// The value of the MediaPorts property for this instance.
        /// </value>
        public unsafe ReadOnlyCollection<OcaONo> MediaPorts
        {
            get
            {
                // The native collection is turned into a managed read-only collection before
                // KeepAlive, so the handle stays valid while it is read.
                ReadOnlyCollection<OcaONo> readOnlyCollection = NativeConverter.ConvertNativeToManaged(NativeMethods.OcaNetworkIxlatoFlow_MediaPorts_1(this.m_native));
                GC.KeepAlive((object)this);
                return readOnlyCollection;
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
            // Any object of another type, and null, become null here, so the typed overload
            // returns false for them.
            OcaNetworkIxlatoFlow other = obj as OcaNetworkIxlatoFlow;
            return this.Equals(other);
        }

        /// <summary>
        /// Determines if this instance is equal to another instance
        /// </summary>
        /// <param name="other">The instance to compare to</param>
        /// <returns><c>true</c> if the two instances are equal; otherwise <c>false</c></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Equals(OcaNetworkIxlatoFlow other)
        {
            // first, check if any are null
            bool result = null != (object)other;
            // A null argument is never equal, so the equality operator only runs on two non-null
            // instances.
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
            OcaUint16 flowId = this.FlowID;
            // Combines both properties with XOR, so two flows whose ports and ID hash the same
            // give the same code whatever the order. The MediaPorts part is built from the hash
            // codes of the ports, in sequence.
            int num = this.MediaPorts.Aggregate(0, (h, port) => unchecked(h * 31 + port.GetHashCode())) ^ flowId.GetHashCode();
            GC.KeepAlive((object)this);
            return num;
        }

        /// <summary>
        /// Performs an implicit conversion from <see cref="OcaNetworkIxlatoFlow"/> to the unmanaged type.
        /// </summary>
        /// <returns>The result of the conversion.</returns>
        [System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaNetworkIxlatoFlow* op_Implicit()
        {
            // Returns the stored handle itself, not a copy; the caller must not outlive this
            // instance or free the pointer.
            return this.m_native;
        }

        /// <summary>
        /// Performs an explicit conversion from the unmanaged type to <see cref="OcaNetworkIxlatoFlow"/>.
        /// </summary>
        /// <param name="value">The unmanaged value to convert.</param>
        /// <returns>The result of the conversion.</returns>
        public static unsafe explicit operator OcaNetworkIxlatoFlow(void* value)
        {
            // Wraps the native value through the pointer constructor.
            return new OcaNetworkIxlatoFlow((global::OcaNetworkIxlatoFlow*)value);
        }

        /// <summary>
        /// Determines whether the specified object instances are considered unequal.
        /// </summary>
        /// <param name="lhs">The lhs.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns><c>true</c> if the specified objects are unequal; otherwise, <c>false</c>.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OcaNetworkIxlatoFlow lhs, OcaNetworkIxlatoFlow rhs)
        {
            // Defined as the negation of ==, so the two operators always agree, including when
            // either side is null.
            return (byte)(!((OcaNetworkIxlatoFlow)lhs == rhs) ? 1 : 0) != 0;
        }

        /// <summary>
        /// Gets the unmanaged handle
        /// </summary>
        private protected unsafe global::OcaNetworkIxlatoFlow* Native
        {
            get
            {
                return this.m_native;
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

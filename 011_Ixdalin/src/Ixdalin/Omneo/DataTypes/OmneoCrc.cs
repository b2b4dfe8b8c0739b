using System;

namespace Ixdalin.Omneo.DataTypes
{
    /// <summary>
    /// Defines Omneo specific CRC
    /// </summary>
    /// <version>Version 3.0.0</version>
    /// <status>PUBLISHED</status>
    /// <preliminary>false</preliminary>
    [System.Serializable]
    public sealed unsafe partial class OmneoCrc : System.Runtime.Serialization.ISerializable, System.IEquatable<OmneoCrc>
    {
        /// <summary>
        /// Native Interface Pointer Storage Field
        /// </summary>
        [System.Security.SecurityCritical]
        private global::OmneoCrc* m_native;

        /// <summary>
        /// Copy constructor.
        /// The user is required to call Dispose on the created object to prevent memory leaks.
        /// </summary>
        /// <param name="source">Object from which to copy the value of the new OCA object</param>
        /// <exception cref="ArgumentNullException">The value of the source argument is null</exception>
        public OmneoCrc(global::Ixdalin.Omneo.DataTypes.OmneoCrc source)
        {
            // The field is cleared first so it holds null if the argument check or the allocation
            // below throws.
            this.m_native = default(global::OmneoCrc*);
            // The object cast forces a reference test. This keeps the overloaded == operator,
            // which dereferences native pointers, out of the null check.
            if (null == (object)source) {
                throw new System.ArgumentNullException(@"source");
            }
            // The flag stays false only if the native constructor throws, and the finally block
            // relies on that.
            global::OmneoCrc* native_result = null;
            bool native_initialization = false;
            try {
                // The native object takes 40 bytes. Every OperatorDelete for this type must pass
                // the same size.
                native_result = (global::OmneoCrc*)NativeModule.OperatorNew(40UL);
                // A null allocation is not treated as an error. The wrapper then holds a null
                // pointer, and later native calls receive null.
                if (null != native_result) {
                    // The new native value is built from the source's native pointer, so the
                    // source must still be alive at this point.
                    native_result = global::Omneo.DataTypes.OmneoCrc.ctor(native_result, source.op_Implicit());
                    native_initialization = true;
                }
                else {
                    native_result = default(global::OmneoCrc*);
                    native_initialization = true;
                }
            }
            finally {
                // This is reached only when the native constructor threw. The raw memory is freed
                // without running the destructor, because nothing was constructed.
                if (!native_initialization) {
                    NativeModule.OperatorDelete(native_result, 40UL);
                }
            }
            this.m_native = native_result;
            // Keeps the source from being finalized, which would free its native object, while its
            // raw pointer was still in use above.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Value constructor.
        /// The user is required to call Dispose on the created object to prevent memory leaks.
        /// </summary>
        /// <param name="crc">The value to be emitted</param>
        public OmneoCrc(Oca.Occ.DataTypes.OcaUint32 crc)
        {
            this.m_native = default(global::OmneoCrc*);
            global::OmneoCrc* native_result = null;
            bool native_initialization = false;
            try {
                // Same 40-byte allocation and failure handling as the copy constructor.
                native_result = (global::OmneoCrc*)NativeModule.OperatorNew(40UL);
                if (null != native_result) {
                    // The value is narrowed to a plain uint for the native constructor.
                    native_result = global::Omneo.DataTypes.OmneoCrc.ctor(native_result, (uint)crc);
                    native_initialization = true;
                }
                else {
                    native_result = default(global::OmneoCrc*);
                    native_initialization = true;
                }
            }
            finally {
                if (!native_initialization) {
                    NativeModule.OperatorDelete(native_result, 40UL);
                }
            }
            this.m_native = native_result;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The Omneo Application Crc for all the registered proxies
        /// </summary>
        public Oca.Occ.DataTypes.OcaUint32 Crc
        {
            get
            {
                // The native getter reads through the raw pointer. KeepAlive after it stops
                // finalization from freeing the object during the call.
                global::Oca.Occ.DataTypes.OcaUint32 rtn = (global::Oca.Occ.DataTypes.OcaUint32)global::Omneo.DataTypes.OmneoCrc.getCrc(this.m_native);
                GC.KeepAlive(this);
                return rtn;
            }
        }

        /// <summary>
        /// Equals accessor
        /// </summary>
        /// <param name="obj">OCA object being compared with this object</param>
        /// <returns>
        /// True if the OCA objects are equal; otherwise, false.
        /// A null OCA object is not equal to another other than null.
        /// </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override sealed bool Equals(object obj)
        {
            // A value that is not an OmneoCrc becomes null through the as cast and so compares
            // unequal.
            return this.Equals(obj as global::Ixdalin.Omneo.DataTypes.OmneoCrc);
        }

        /// <summary>
        /// Equals accessor
        /// </summary>
        /// <param name="other">OCA object being compared with this object</param>
        /// <returns>
        /// True if the OCA objects are equal; otherwise, false.
        /// </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals(global::Ixdalin.Omneo.DataTypes.OmneoCrc other)
        {
            // A null argument is never equal to an existing instance.
            bool result = (null != (object)other);
            if (result) {
                // Defers to the overloaded operator, which compares the native values, not the
                // references.
                result = (this == other);
            }
            return result;
        }

        /// <summary>
        /// Hash code function.
        /// </summary>
        /// <returns>
        /// Hash code for this OCA object.
        /// A null OCA object always returns a hash code of zero.
        /// </returns>
        public override sealed int GetHashCode()
        {
            int rtn = 0;
            // Only Crc feeds the hash. XOR into zero leaves it unchanged, so the hash is just the
            // Crc's hash.
            rtn ^= this.Crc.GetHashCode();
            GC.KeepAlive(this);
            return rtn;
        }

        /// <summary>
        /// Serialization function.
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Serialization stream information</param>
        [System.Security.SecurityCritical]
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Checked before any native work, so a null info leaves nothing half-written.
            if (null == info) {
                throw new System.ArgumentNullException(@"info");
            }
            using (Oca.Occ.DataTypes.Helpers.SerializationWriter writer = new Oca.Occ.DataTypes.Helpers.SerializationWriter()) {
                // The native object writes its serialized form into the writer's buffer.
                global::Omneo.DataTypes.OmneoCrc.inject(this.m_native, Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, (IOcaWriter*)writer.Writer);
                // The bytes are stored under the key "byteStream". Any code that restores this
                // object must read that same key.
                info.AddValue("byteStream", writer.GetBuffer());
            }
            // Keeps the instance alive until the native write into the buffer is done.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Native Interface Pointer Accessor
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal global::OmneoCrc* op_Implicit()
        {
            // Returns the raw pointer without ownership. It becomes invalid once this wrapper's
            // native object is released.
            return this.m_native;
        }

        /// <summary>
        /// Native Interface Creator.
        /// The user is required to call Dispose on the returned object to prevent memory leaks.
        /// </summary>
        /// <param name="value">Native Interface Pointer</param>
        public static explicit operator OmneoCrc(void* value)
        {
            // The wrapper is built around the given pointer, and the doc comment requires the
            // caller to dispose of it.
            return new OmneoCrc((global::OmneoCrc*)value);
        }

        /// <summary>
        /// Equality operator
        /// </summary>
        /// <param name="lhs">Left-hand-side operand</param>
        /// <param name="rhs">Right-hand-side operand</param>
        /// <returns>
        /// True if the operands are equal; otherwise, false.
        /// Two null operands are considered equal.
        /// </returns>
        [System.Runtime.CompilerServices.SpecialName]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator ==(global::Ixdalin.Omneo.DataTypes.OmneoCrc lhs, global::Ixdalin.Omneo.DataTypes.OmneoCrc rhs)
        {
            bool result = false;
            // The object casts keep these null tests from recursing into this operator.
            if (null != (object)lhs) {
                if (null != (object)rhs) {
                    // Compares the native values, so two distinct wrappers with equal content are
                    // equal.
                    result = global::Omneo.DataTypes.OmneoCrc.equals(lhs.m_native, rhs.m_native);
                }
            }
            else {
                // If lhs is null, the result is true only when rhs is also null.
                result = (null == (object)rhs);
            }
            // Both operands stay alive until the native comparison has finished with their
            // pointers.
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return result;
        }

        /// <summary>
        /// Inequality operator
        /// </summary>
        /// <param name="lhs">Left-hand-side operand</param>
        /// <param name="rhs">Right-hand-side operand</param>
        /// <returns>
        /// True if the operands are not equal; otherwise, false.
        /// A null operand is not equal to anything other than null.
        /// </returns>
        [System.Runtime.CompilerServices.SpecialName]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator !=(global::Ixdalin.Omneo.DataTypes.OmneoCrc lhs, global::Ixdalin.Omneo.DataTypes.OmneoCrc rhs)
        {
            // Defined as the exact negation of ==, so both always agree.
            bool result = !(lhs == rhs);
            return result;
        }

        /// <summary>
        /// Releases the native object.
        /// </summary>
        private void DestroyNative()
        {
            // The pointer is read once, then the field is cleared. A second call therefore finds
            // null and frees nothing twice.
            global::OmneoCrc* native = this.m_native;
            if (null != native) {
                global::Omneo.DataTypes.OmneoCrc.dtor(native);
                // The size must match the 40 bytes given when the object was allocated.
                NativeModule.OperatorDelete(native, 40UL);
            }
            // Ensure the native pointer is cleared.
            this.m_native = default(global::OmneoCrc*);
        }

        /// <summary>
        /// Disposal function.
        /// </summary>
        /// <param name="disposing">
        /// TRUE, the object is being disposed.
        /// FALSE, the object is being finalized.
        /// </param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            this.DestroyNative();
        }
    }
}

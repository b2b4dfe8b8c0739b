/*
 * Wraps an 80-byte native object identification, made of an object number and a class
 * identification, in a managed class that owns the native pointer. Construction allocates the raw
 * block, builds the native object inside it, and frees the block if building throws. Every read,
 * comparison or serialization passes the pointer to a native helper and then keeps the wrapper
 * alive with GC.KeepAlive until that helper returns. Equality is by content through the native
 * comparer, hashing combines the two parts, and ReleaseNative tears the native object down and
 * nulls the pointer.
 */
namespace Oca.Occ.DataTypes.Framework
{
    using Oca.Occ.DataTypes.Helpers;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Runtime.Versioning;
    using System.Security;
    using System.Security.Permissions;
    using NativeObjectIdentification = global::OcaObjectIdentification;

    [Serializable]
    public sealed unsafe partial class OcaObjectIdentification : ISerializable, IEquatable<OcaObjectIdentification>
    {
        [SecurityCritical]
        private NativeObjectIdentification* m_native;

        public OcaObjectIdentification(OcaObjectIdentification source)
        {
            this.m_native = null;
            if (null == (object)source)
            {
                throw new ArgumentNullException("source");
            }

            // 80 is the native object's size; Delete must be given the same figure for this block.
            NativeObjectIdentification* allocated = (NativeObjectIdentification*) NativeMethods.New(80);
            // Stays false only when ConstructObjectIdentification throws; in that case the finally
            // block returns the raw 80 bytes before the exception leaves the constructor.
            bool success = false;
            NativeObjectIdentification* native;
            try
            {
                if (allocated != null)
                {
                    native = NativeMethods.ConstructObjectIdentification(allocated, source.m_native);
                    success = true;
                }
                else
                {
                    // Out-of-memory from New shows up as a null pointer rather than an exception,
                    // and the wrapper keeps that null.
                    native = null;
                    success = true;
                }
            }
            finally
            {
                if (!success)
                {
                    NativeMethods.Delete(allocated, 80);
                }
            }
            this.m_native = native;
            // source must stay reachable until the native copy has read through source.m_native.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        public OcaObjectIdentification(OcaONo oNo, OcaClassIdentification classIdentification)
        {
            this.m_native = null;
            if (null == (object)classIdentification)
            {
                throw new ArgumentNullException("classIdentification");
            }

            NativeObjectIdentification* allocated = (NativeObjectIdentification*) NativeMethods.New(80);
            bool success = false;
            NativeObjectIdentification* native;
            try
            {
                if (allocated != null)
                {
                    // The object number crosses as a raw uint and the class identification as its
                    // own native pointer.
                    native = NativeMethods.ConstructObjectIdentification(allocated, (uint) oNo, classIdentification.op_Implicit());
                    success = true;
                }
                else
                {
                    native = null;
                    success = true;
                }
            }
            finally
            {
                if (!success)
                {
                    NativeMethods.Delete(allocated, 80);
                }
            }
            this.m_native = native;
            GC.KeepAlive(classIdentification);
            GC.KeepAlive(this);
        }

        public OcaONo ONo
        {
            get
            {
                // The native getter returns a plain number that is converted back to OcaONo.
                OcaONo num = (OcaONo) NativeMethods.GetObjectIdentificationONo(this.m_native);
                GC.KeepAlive(this);
                return num;
            }
        }

        public OcaClassIdentification ClassIdentification
        {
            get
            {
                OcaClassIdentification identification = (OcaClassIdentification) NativeMethods.GetObjectIdentificationClassIdentification(this.m_native);
                GC.KeepAlive(this);
                return identification;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            OcaObjectIdentification other = obj as OcaObjectIdentification;
            return this.Equals(other);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaObjectIdentification other)
        {
            // Unlike ==, a null argument never compares equal here.
            bool equal = null != (object)other;
            if (equal)
            {
                equal = this == other;
            }
            return equal;
        }

        public sealed override int GetHashCode()
        {
            OcaONo oNo = this.ONo;
            // Combines the class identification's hash with the object number's hash by XOR,
            // consistent with equality on both parts.
            int hash = this.ClassIdentification.GetHashCode() ^ oNo.GetHashCode();
            GC.KeepAlive(this);
            return hash;
        }

        [SecurityCritical]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }

            using (SerializationWriter writer = new SerializationWriter())
            {
                // The native serializer fills the writer's buffer, which becomes the one stored
                // value, "byteStream".
                NativeMethods.WriteObjectIdentification(this.m_native, SerializationWriter.Destination, writer.Writer);
                info.AddValue("byteStream", writer.GetBuffer());
            }
            GC.KeepAlive(this);
        }

        [SpecialName]
        internal NativeObjectIdentification* op_Implicit()
        {
            return m_native;
        }

        public static explicit operator OcaObjectIdentification(void* value)
        {
            // Builds a managed wrapper around a native pointer, as the ClassIdentification-style
            // getters need.
            return new OcaObjectIdentification((NativeObjectIdentification*)value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OcaObjectIdentification lhs, OcaObjectIdentification rhs)
        {
            // Starts false, so one null side yields false. Two nulls yield true, and two instances
            // go to the native content comparison.
            bool equal = false;
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                {
                    equal = NativeMethods.ObjectIdentificationEquals(lhs.m_native, rhs.m_native);
                }
            }
            else
            {
                equal = null == (object)rhs;
            }
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return equal;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OcaObjectIdentification lhs, OcaObjectIdentification rhs)
        {
            return !(lhs == rhs);
        }

        private void ReleaseNative()
        {
            NativeObjectIdentification* native = this.m_native;
            if (null != native)
            {
                // Destroy first, then free the 80 bytes, undoing the constructor's steps in
                // reverse.
                NativeMethods.DestroyObjectIdentification(native);
                NativeMethods.Delete(native, 80);
            }
            // Nulling the field keeps a repeated release from touching freed memory.
            this.m_native = null;
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Releases the native object whatever the disposing argument says.
            this.ReleaseNative();
        }
    }
}

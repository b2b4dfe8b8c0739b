/*
 * Wraps a 96-byte native block-member object behind a managed class that owns its native pointer.
 * The object pairs a member object identification with a container object number. Each constructor
 * allocates raw native memory, constructs the object into it, and frees the memory again if
 * construction throws. Getters, equality and serialization each hand the held pointer to a native
 * helper, then call GC.KeepAlive so the wrapper stays reachable until that call returns. Equality
 * and hashing compare contents, and ReleaseNative destroys the native object, frees it and clears
 * the pointer.
 */
namespace Oca.Occ.DataTypes.BlockMatrix
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Helpers;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Runtime.Versioning;
    using System.Security;
    using System.Security.Permissions;
    using NativeBlockMember = global::OcaBlockMember;

    [Serializable]
    public sealed unsafe partial class OcaBlockMember : ISerializable, IEquatable<OcaBlockMember>
    {
        [SecurityCritical]
        private NativeBlockMember* m_native;

        public OcaBlockMember(OcaBlockMember source)
        {
            this.m_native = null;
            if (null == (object)source)
            {
                throw new ArgumentNullException("source");
            }

            // Raw storage sized for the native object; every Delete of this pointer must pass the
            // same 96.
            NativeBlockMember* allocated = (NativeBlockMember*) NativeMethods.New(96);
            // success stays false only if ConstructBlockMember throws, so the finally block frees
            // the raw storage exactly then and the exception still propagates.
            bool success = false;
            NativeBlockMember* native;
            try
            {
                if (allocated != null)
                {
                    native = NativeMethods.ConstructBlockMember(allocated, source.m_native);
                    success = true;
                }
                else
                {
                    // A null allocation raises no error here: the wrapper is built with a null
                    // native pointer.
                    native = null;
                    success = true;
                }
            }
            finally
            {
                if (!success)
                {
                    NativeMethods.Delete(allocated, 96);
                }
            }
            this.m_native = native;
            // Keeps source reachable until the native copy constructor has finished reading its
            // pointer.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        public OcaBlockMember(OcaObjectIdentification memberObjectIdentification, OcaONo containerObjectNumber)
        {
            this.m_native = null;
            if (null == (object)memberObjectIdentification)
            {
                throw new ArgumentNullException("memberObjectIdentification");
            }

            NativeBlockMember* allocated = (NativeBlockMember*) NativeMethods.New(96);
            bool success = false;
            NativeBlockMember* native;
            try
            {
                if (allocated != null)
                {
                    // The identification goes in as its native pointer and the object number as a
                    // plain uint.
                    native = NativeMethods.ConstructBlockMember(allocated, memberObjectIdentification.op_Implicit(), (uint) containerObjectNumber);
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
                    NativeMethods.Delete(allocated, 96);
                }
            }
            this.m_native = native;
            GC.KeepAlive(memberObjectIdentification);
            GC.KeepAlive(this);
        }

        public OcaObjectIdentification MemberObjectIdentification
        {
            get
            {
                // The native getter's result is turned into a managed identification through the
                // explicit conversion.
                OcaObjectIdentification identification = (OcaObjectIdentification) NativeMethods.GetBlockMemberMemberObjectIdentification(this.m_native);
                GC.KeepAlive(this);
                return identification;
            }
        }

        public OcaONo ContainerObjectNumber
        {
            get
            {
                OcaONo num = (OcaONo) NativeMethods.GetBlockMemberContainerObjectNumber(this.m_native);
                GC.KeepAlive(this);
                return num;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            OcaBlockMember other = obj as OcaBlockMember;
            return this.Equals(other);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaBlockMember other)
        {
            // Comparing with null gives false here, while the == operator treats two nulls as
            // equal.
            bool equal = null != (object)other;
            if (equal)
            {
                equal = this == other;
            }
            return equal;
        }

        public sealed override int GetHashCode()
        {
            OcaONo containerObjectNumber = this.ContainerObjectNumber;
            // XOR of the two part hashes, so members with equal parts hash alike, matching the
            // content-based ==.
            int hash = this.MemberObjectIdentification.GetHashCode() ^ containerObjectNumber.GetHashCode();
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
                // The native object writes itself into the writer, and the resulting buffer is
                // stored under the single key "byteStream".
                NativeMethods.WriteBlockMember(this.m_native, SerializationWriter.Destination, writer.Writer);
                info.AddValue("byteStream", writer.GetBuffer());
            }
            GC.KeepAlive(this);
        }

        [SpecialName]
        internal NativeBlockMember* op_Implicit()
        {
            return m_native;
        }

        public static explicit operator OcaBlockMember(void* value)
        {
            // Wraps a native pointer, such as one a native getter returns, in a new managed
            // instance.
            return new OcaBlockMember((NativeBlockMember*)value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OcaBlockMember lhs, OcaBlockMember rhs)
        {
            // Both null gives true, and exactly one null gives false. Two non-null instances are
            // compared by the native helper on their contents, not by reference.
            bool equal = false;
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                {
                    equal = NativeMethods.BlockMemberEquals(lhs.m_native, rhs.m_native);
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
        public static bool operator !=(OcaBlockMember lhs, OcaBlockMember rhs)
        {
            return !(lhs == rhs);
        }

        private void ReleaseNative()
        {
            NativeBlockMember* native = this.m_native;
            if (null != native)
            {
                // The native destructor runs before the 96 bytes are freed, the reverse of
                // allocate-then-construct in the constructors.
                NativeMethods.DestroyBlockMember(native);
                NativeMethods.Delete(native, 96);
            }
            // Clearing the pointer turns a second release into a no-op.
            this.m_native = null;
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The disposing flag is not read; both paths release the native object.
            this.ReleaseNative();
        }
    }
}

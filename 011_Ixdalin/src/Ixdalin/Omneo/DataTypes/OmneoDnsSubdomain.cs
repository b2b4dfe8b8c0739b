/*
 * Wraps a native record that pairs an IP address with a DNS subdomain name, both given as
 * OcaString values. An instance is created either by copying another wrapper's native object or
 * from the two strings. The resulting pointer in m_native is what equality, hashing, serialization
 * and release all work on. The finalizer deletes the native record through Dispose and
 * ReleaseNative, and equality is decided in native code.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using static OccHelpers;

namespace Ixdalin.Omneo.DataTypes
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Helpers;

    /// <summary>
    /// See class declaration.
    /// </summary>
    [Serializable]
    public sealed partial class OmneoDnsSubdomain : ISerializable, IEquatable<OmneoDnsSubdomain>
    {
        /// <summary>
        /// A copy constructor.
        /// </summary>
        /// <param name="source">Reference to the object to copy from.</param>
        unsafe public OmneoDnsSubdomain([In] OmneoDnsSubdomain source)
        {
            // This is a reference null test through object, which avoids the class's own ==
            // operator.
            if (null == (object)source)
            {
                throw new ArgumentNullException("source");
            }
            // The native copy function gets the source pointer, and its result is stored as this
            // wrapper's m_native.
            m_native = OmneoDnsSubdomain_copy(source.m_native);
            // source stays reachable until the copy returns, so its native record cannot be
            // deleted while it is being read.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// A convenience constructor.
        /// </summary>
        /// <param name="ipAddress">IP address targeted by a DNS Record</param><param name="subdomain">Subdomain name targeted by a DNS Record</param>
        unsafe public OmneoDnsSubdomain([In] OcaString ipAddress, [In] OcaString subdomain)
        {
            // Both strings must be non-null before the native constructor is called, and each is
            // checked separately so the exception names the failing one.
            if (null == (object)ipAddress)
            {
                throw new ArgumentNullException("ipAddress");
            }
            if (null == (object)subdomain)
            {
                throw new ArgumentNullException("subdomain");
            }
            m_native = OmneoDnsSubdomain_new(ipAddress, subdomain);
            // The two strings and this wrapper stay reachable until the native constructor has
            // returned.
            GC.KeepAlive(ipAddress);
            GC.KeepAlive(subdomain);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Finalizer.
        /// </summary>
        ~OmneoDnsSubdomain()
        {
            // Releases the native object.
            Dispose(false);
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(Object obj)
        {
            // Null, or any object that is not an OmneoDnsSubdomain, becomes null here and so
            // compares as unequal.
            return this.Equals(obj as OmneoDnsSubdomain);
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OmneoDnsSubdomain other)
        {
            bool check;

            // A null other is unequal; the == operator would treat two nulls as equal, but this
            // instance cannot be null.
            if (((object)other) == ((object)null))
            {
                check = false;
            }
            else
            {
                check = true;
            }

            bool value = check;
            if (value)
            {
                // Both operands are non-null here, so the comparison is made by native code.
                value = (this == other);
            }

            return value;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        public sealed override int GetHashCode()
        {
            // IpAddress and Subdomain are read from the native record and XORed, so the result
            // does not depend on which one comes first.
            int hashCode = IpAddress.GetHashCode() ^ Subdomain.GetHashCode();
            GC.KeepAlive(this);
            return hashCode;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [SecurityCritical]
        unsafe public void GetObjectData([In] SerializationInfo info, [In] StreamingContext context)
        {
            // A null info throws at once; context is not used.
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            using (SerializationWriter writer = new SerializationWriter())
            {
                // Native code serializes both strings through writer.Writer, and the buffer goes
                // into info under byteStream.
                OmneoDnsSubdomain_GetObjectData(m_native, SerializationWriter.Destination, writer.Writer);
                info.AddValue("byteStream", writer.GetBuffer());
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        unsafe protected void Dispose([In, MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The flag is not used, so every Dispose call frees the native record in the same way.
            ReleaseNative();
        }

        unsafe private void ReleaseNative()
        {
            // The field is nulled after deletion, so a later call sees null and skips the delete.
            OmneoDnsSubdomain_* native = m_native;
            if (native != null)
            {
                OmneoDnsSubdomain_delete(native);
            }
            m_native = null;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        unsafe public static implicit operator void*(OmneoDnsSubdomain self)
        {
            // Exposes the raw pointer while this wrapper keeps ownership of it; a null self throws
            // NullReferenceException.
            return self.m_native;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        unsafe public static explicit operator OmneoDnsSubdomain(void* value)
        {
            // Wraps the given pointer using the constructor that takes the native type.
            return new OmneoDnsSubdomain((OmneoDnsSubdomain_*)value);
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public static bool operator ==(OmneoDnsSubdomain lhs, OmneoDnsSubdomain rhs)
        {
            // Two nulls are equal, a null and a non-null are unequal, and two instances are
            // compared by the native equals function.
            bool value = false;
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                {
                    value = OmneoDnsSubdomain_equals(lhs.m_native, rhs.m_native);
                }
            }
            else
            {
                bool check;
                if (null != (object)rhs)
                {
                    check = value;
                }
                else
                {
                    check = true;
                }
                value = check;
            }
            // Keeps both operands alive until the native comparison is done.
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return value;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OmneoDnsSubdomain lhs, OmneoDnsSubdomain rhs)
        {
            // It is defined as the negation of ==, so the two operators agree in every case.
            return (!(lhs == rhs));
        }

        /// <summary>
        /// Pointer to the native record; it becomes null once ReleaseNative has deleted it.
        /// </summary>
        [SecurityCritical]
        unsafe private OmneoDnsSubdomain_* m_native;
    }
}

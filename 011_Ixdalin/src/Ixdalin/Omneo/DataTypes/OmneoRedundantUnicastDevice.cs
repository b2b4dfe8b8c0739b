/*
 * Represents a redundant unicast device as a native record of three IP address strings: one for
 * the logical interface and one for each of the device's two physical interfaces. Wrappers are
 * built by copying another wrapper's native record or from the three strings. The pointer in
 * m_native is then used for equality, hashing, serialization and release. Equality is decided in
 * native code, and the finalizer frees the record through Dispose and ReleaseNative.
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
    public sealed partial class OmneoRedundantUnicastDevice : ISerializable, IEquatable<OmneoRedundantUnicastDevice>
    {
        /// <summary>
        /// A copy constructor.
        /// </summary>
        /// <param name="source">Reference to the object to copy from.</param>
        unsafe public OmneoRedundantUnicastDevice([In] OmneoRedundantUnicastDevice source)
        {
            // Casting to object gives a plain reference null test instead of calling the
            // overloaded == operator.
            if (null == (object)source)
            {
                throw new ArgumentNullException("source");
            }
            // The returned pointer becomes this wrapper's own m_native, and ReleaseNative later
            // deletes it.
            m_native = OmneoRedundantUnicastDevice_copy(source.m_native);
            // source stays reachable until the native copy returns, so its finalizer cannot free
            // the record being copied.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// A convenience constructor.
        /// </summary>
        /// <param name="virtualIpAddress">IP address of the abstract (logical) interface</param>
        /// <param name="deviceIpAddress1">IP address of the first interface of the redundant device</param>
        /// <param name="deviceIpAddress2">IP address of the second interface of the redundant device</param>
        unsafe public OmneoRedundantUnicastDevice([In] OcaString virtualIpAddress, [In] OcaString deviceIpAddress1, [In] OcaString deviceIpAddress2)
        {
            // All three addresses are required; the first null one found, checked in parameter
            // order, names the exception.
            if (null == (object)virtualIpAddress)
            {
                throw new ArgumentNullException("virtualIpAddress");
            }
            if (null == (object)deviceIpAddress1)
            {
                throw new ArgumentNullException("deviceIpAddress1");
            }
            if (null == (object)deviceIpAddress2)
            {
                throw new ArgumentNullException("deviceIpAddress2");
            }
            // This is called only after all three checks have passed, with the addresses in
            // parameter order.
            m_native = OmneoRedundantUnicastDevice_new(virtualIpAddress, deviceIpAddress1, deviceIpAddress2);
            // The three strings and the wrapper stay reachable until the native constructor has
            // finished with them.
            GC.KeepAlive(virtualIpAddress);
            GC.KeepAlive(deviceIpAddress1);
            GC.KeepAlive(deviceIpAddress2);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Finalizer.
        /// </summary>
        ~OmneoRedundantUnicastDevice()
        {
            // The finalizer frees the native object.
            Dispose(false);
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(Object obj)
        {
            // The as cast turns a null or foreign-typed obj into null, which the typed overload
            // reports as unequal.
            return this.Equals(obj as OmneoRedundantUnicastDevice);
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OmneoRedundantUnicastDevice other)
        {
            bool check;

            // A null other is unequal, since this instance is never null inside an instance
            // method.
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
                // Both are non-null, so the overloaded == delegates to the native equals function.
                value = (this == other);
            }

            return value;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        public sealed override int GetHashCode()
        {
            // The three addresses are read from native code and XORed together, and equal hashes
            // cancel out: if DeviceIpAddress1 equals DeviceIpAddress2, the result is just
            // VirtualIpAddress's hash.
            int n0 = VirtualIpAddress.GetHashCode();
            n0 = n0 ^ DeviceIpAddress1.GetHashCode();
            int hashCode = DeviceIpAddress2.GetHashCode() ^ n0;
            GC.KeepAlive(this);
            return hashCode;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [SecurityCritical]
        unsafe public void GetObjectData([In] SerializationInfo info, [In] StreamingContext context)
        {
            // Only info is checked; context is not used.
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            using (SerializationWriter writer = new SerializationWriter())
            {
                // Native code writes the three addresses through writer.Writer, and the bytes are
                // stored in info under byteStream.
                OmneoRedundantUnicastDevice_GetObjectData(m_native, SerializationWriter.Destination, writer.Writer);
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
            // disposing is ignored, so the finalizer and direct calls behave the same.
            ReleaseNative();
        }

        unsafe private void ReleaseNative()
        {
            // The local copy, the delete and then nulling the field make a second call a no-op
            // instead of a second delete.
            OmneoRedundantUnicastDevice_* native = m_native;
            if (native != null)
            {
                OmneoRedundantUnicastDevice_delete(native);
            }
            m_native = null;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        unsafe public static implicit operator void*(OmneoRedundantUnicastDevice self)
        {
            // Returns the raw pointer without handing over ownership, so the wrapper must outlive
            // any use of it; a null self throws NullReferenceException.
            return self.m_native;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        unsafe public static explicit operator OmneoRedundantUnicastDevice(void* value)
        {
            // Wraps an existing native pointer through the constructor that takes the native type.
            return new OmneoRedundantUnicastDevice((OmneoRedundantUnicastDevice_*)value);
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public static bool operator ==(OmneoRedundantUnicastDevice lhs, OmneoRedundantUnicastDevice rhs)
        {
            // Both null gives true, one null gives false, and two instances go to the native
            // equals function.
            bool value = false;
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                {
                    value = OmneoRedundantUnicastDevice_equals(lhs.m_native, rhs.m_native);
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
            // Both operands stay alive until the native comparison has returned.
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return value;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OmneoRedundantUnicastDevice lhs, OmneoRedundantUnicastDevice rhs)
        {
            // It negates ==, so the two operators agree, nulls included.
            return (!(lhs == rhs));
        }

        /// <summary>
        /// Pointer to the native record, used by every member; it is null only after ReleaseNative.
        /// </summary>
        [SecurityCritical]
        unsafe private OmneoRedundantUnicastDevice_* m_native;
    }
}

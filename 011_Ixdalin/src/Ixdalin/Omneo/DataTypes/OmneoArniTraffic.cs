/*
 * Keeps four 32-bit traffic counters for an ARNI interface in a native object and exposes them as
 * read-only properties. A wrapper gets its native object either by copying another wrapper's
 * object or by passing four counter values to a native constructor. It stores the pointer in
 * m_native, and every getter, comparison and serialization call goes through that pointer.
 * Equality is delegated to native code, and the finalizer releases the native object through
 * Dispose and ReleaseNative.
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
    /// Omneo ARNI traffic structure.
    /// </summary>
    [Serializable]
    public sealed partial class OmneoArniTraffic : ISerializable, IEquatable<OmneoArniTraffic>
    {
        /// <summary>
        /// A copy constructor.
        /// </summary>
        /// <param name="source">Reference to the object to copy from.</param>
        unsafe public OmneoArniTraffic([In] OmneoArniTraffic source)
        {
            // The cast to object makes this a reference test rather than a call to the overloaded
            // == operator.
            if (null == (object)source)
            {
                throw new ArgumentNullException("source");
            }
            // The source pointer goes to the native copy function, and the returned pointer
            // becomes this wrapper's own m_native.
            m_native = OmneoArniTraffic_copy(source.m_native);
            // source is kept alive until the copy returns, so its finalizer cannot free the
            // pointer that is being read.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// A convenience constructor.
        /// </summary>
        /// <param name="rxTraffic">Number of packets/frames received</param>
        /// <param name="rxErrors">Number of received packets/frames with errors</param>
        /// <param name="txTraffic">Number of packets/frames transmitted</param>
        /// <param name="txErrors">Number of transmitted packets/frames with errors</param>
        unsafe public OmneoArniTraffic([In] OcaUint32 rxTraffic, [In] OcaUint32 rxErrors, [In] OcaUint32 txTraffic, [In] OcaUint32 txErrors)
        {
            // The counters are values passed in parameter order, so no null checks come first.
            m_native = OmneoArniTraffic_new(rxTraffic, rxErrors, txTraffic, txErrors);
            // This keeps the wrapper reachable until m_native has been assigned.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Finalizer.
        /// </summary>
        ~OmneoArniTraffic()
        {
            // Native memory is freed on the finalizer path.
            Dispose(false);
        }

        /// <summary>
        /// Number of packets/frames received.
        /// </summary>
        unsafe public OcaUint32 RxTraffic
        {
            get
            {
                // Each counter read is a native call on m_native; no value is cached on the
                // managed side.
                OcaUint32 value = OmneoArniTraffic_get_RxTraffic(m_native);
                // Without this, the wrapper could be finalized and its native object deleted
                // during the getter's native call.
                GC.KeepAlive(this);
                return value;
            }
        }

        /// <summary>
        /// Number of received packets/frames with errors.
        /// </summary>
        unsafe public OcaUint32 RxErrors
        {
            get
            {
                OcaUint32 value = OmneoArniTraffic_get_RxErrors(m_native);
                GC.KeepAlive(this);
                return value;
            }
        }

        /// <summary>
        /// Number of packets/frames transmitted.
        /// </summary>
        unsafe public OcaUint32 TxTraffic
        {
            get
            {
                OcaUint32 value = OmneoArniTraffic_get_TxTraffic(m_native);
                GC.KeepAlive(this);
                return value;
            }
        }

        /// <summary>
        /// Number of transmitted packets/frames with errors.
        /// </summary>
        unsafe public OcaUint32 TxErrors
        {
            get
            {
                OcaUint32 value = OmneoArniTraffic_get_TxErrors(m_native);
                GC.KeepAlive(this);
                return value;
            }
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(Object obj)
        {
            // The as cast turns a null or non-matching obj into null, which the typed overload
            // treats as unequal.
            return this.Equals(obj as OmneoArniTraffic);
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OmneoArniTraffic other)
        {
            bool check;

            // A null other is unequal, because this instance can never be null inside an instance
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
                // With both sides non-null, the overloaded == asks the native equals function.
                value = (this == other);
            }

            return value;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        public sealed override int GetHashCode()
        {
            // Each of the four counters is read from native code and the results are combined with
            // XOR, so swapped values give equal hashes: RxTraffic 5 with TxTraffic 9 hashes the
            // same as 9 with 5.
            int n0 = RxTraffic.GetHashCode();
            int n1 = RxErrors.GetHashCode();
            int n2 = TxTraffic.GetHashCode();
            int n3 = TxErrors.GetHashCode();
            int hashCode = n0 ^ n1 ^ n2 ^ n3;
            GC.KeepAlive(this);
            return hashCode;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [SecurityCritical]
        unsafe public void GetObjectData([In] SerializationInfo info, [In] StreamingContext context)
        {
            // Only info is checked; context plays no part.
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            using (SerializationWriter writer = new SerializationWriter())
            {
                // Native code writes the counters through writer.Writer, and the resulting buffer
                // is stored in info under the key byteStream.
                OmneoArniTraffic_GetObjectData(m_native, SerializationWriter.Destination, writer.Writer);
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
            // disposing is unused, so the finalizer and direct calls both just release the native
            // object.
            ReleaseNative();
        }

        unsafe private void ReleaseNative()
        {
            // Copying the pointer to a local, deleting it and then nulling the field makes
            // repeated calls harmless.
            OmneoArniTraffic_* native = m_native;
            if (native != null)
            {
                OmneoArniTraffic_delete(native);
            }
            m_native = null;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        unsafe public static implicit operator void*(OmneoArniTraffic self)
        {
            // Returns the raw pointer, but the wrapper still deletes it when finalized, so callers
            // must keep the wrapper alive while they use the pointer.
            return self.m_native;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        unsafe public static explicit operator OmneoArniTraffic(void* value)
        {
            // Creates a wrapper around an existing pointer through the constructor that takes the
            // native type.
            return new OmneoArniTraffic((OmneoArniTraffic_*)value);
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public static bool operator ==(OmneoArniTraffic lhs, OmneoArniTraffic rhs)
        {
            // value starts false: both null becomes true, one null stays false, and two non-null
            // operands use native equals.
            bool value = false;
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                {
                    value = OmneoArniTraffic_equals(lhs.m_native, rhs.m_native);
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
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return value;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OmneoArniTraffic lhs, OmneoArniTraffic rhs)
        {
            // It negates ==, so its null handling matches that operator exactly.
            return (!(lhs == rhs));
        }

        /// <summary>
        /// Native object pointer used by every member; ReleaseNative sets it to null after deleting
        /// the object.
        /// </summary>
        [SecurityCritical]
        unsafe private OmneoArniTraffic_* m_native;
    }
}

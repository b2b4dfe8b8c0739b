/*
 * Wraps a native block-type identifier, made of an organization authority and a 32-bit number, in
 * a managed class that owns one native object through m_native. Each constructor allocates native
 * memory, runs a native constructor into it and frees the memory if that step throws.
 * DestructNative later marks the object invalid and deletes it. Properties, equality, hashing and
 * serialization all read through the same pointer, and GC.KeepAlive after each use keeps the
 * wrapper reachable until the native call has returned. Equality is decided natively by the ==
 * operator, which both Equals overloads reuse.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Helpers;
namespace Oca.Occ.DataTypes
{
    namespace BlockMatrix
    {
        [Serializable]
        public sealed unsafe partial class OcaGlobalBlockTypeIdentifier : ISerializable, System.IEquatable<OcaGlobalBlockTypeIdentifier>
        {
            /// <summary>
            /// Owned native object; it is null before construction finishes, when native allocation
            /// returned null, and after DestructNative.
            /// </summary>
            [SecurityCritical]
            private global::OcaGlobalBlockTypeIdentifier* m_native;

            /// <summary>
            /// The native copy constructor reads source's native object, so a null source throws
            /// before anything is allocated. If the native allocation returns null, no constructor
            /// runs and the wrapper keeps a null pointer instead of throwing.
            /// </summary>
            public OcaGlobalBlockTypeIdentifier(OcaGlobalBlockTypeIdentifier source)
            {
                m_native = null;
                if (null == (object)source)
                    throw new System.ArgumentNullException(nameof(source));
                {
                    var native = (global::OcaGlobalBlockTypeIdentifier*)Native.new_OcaGlobalBlockTypeIdentifier__SAFE_(32);
                    // Set only after the native constructor returns, so the finally block frees
                    // the allocation exactly when that constructor threw; the same size value
                    // given to the allocation is given to delete.
                    bool nativeInitSucceeded = false;
                    global::OcaGlobalBlockTypeIdentifier* nativeCallResult;
                    try
                    {
                        nativeCallResult = native != null ? Native.OcaGlobalBlockTypeIdentifier___ctor__OcaGlobalBlockTypeIdentifier___SAFE_(native,source.m_native) : null;
                        nativeInitSucceeded = true;
                    }
                    finally
                    {
                        if (!nativeInitSucceeded)
                            Native.delete(native, 32);
                    }
                    // Assigned after the try, so a throwing native constructor never leaves the
                    // field pointing at freed memory.
                    m_native = nativeCallResult;
                    // Keeps source reachable until the native copy has finished reading its
                    // pointer.
                    GC.KeepAlive(source);
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// The authority is passed by its native pointer and id as a plain uint; a null
            /// authority throws before any allocation, and the rest follows the same allocate,
            /// construct and free-on-failure steps as the copy constructor.
            /// </summary>
            public OcaGlobalBlockTypeIdentifier(Oca.Occ.DataTypes.Framework.OcaOrganizationID authority, OcaUint32 id)
            {
                m_native = null;
                if (null == (object)authority)
                    throw new System.ArgumentNullException(nameof(authority));
                {
                    var native = (global::OcaGlobalBlockTypeIdentifier*)Native.new_OcaGlobalBlockTypeIdentifier__SAFE_(32);
                    bool nativeInitSucceeded = false;
                    global::OcaGlobalBlockTypeIdentifier* nativeCallResult;
                    try
                    {
                        nativeCallResult = native != null ? Native.OcaGlobalBlockTypeIdentifier___ctor__OcaOrganizationID_OcaUint32___SAFE_(native,authority.op_Implicit(),(uint)id) : null;
                        nativeInitSucceeded = true;
                    }
                    finally
                    {
                        if (!nativeInitSucceeded)
                            Native.delete(native, 32);
                    }
                    m_native = nativeCallResult;
                    GC.KeepAlive(authority);
                    GC.KeepAlive(this);
                }
            }

            public Oca.Occ.DataTypes.Framework.OcaOrganizationID Authority
            {
                get
                {
                    // Each read asks the native object again and converts the result to the
                    // managed type; nothing is cached in the wrapper.
                    var result = (Oca.Occ.DataTypes.Framework.OcaOrganizationID)Native.METH_GRP_OcaGlobalBlockTypeIdentifier_QRY_Authority_GET_OcaOrganizationID__SAFE_(m_native);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            public OcaUint32 ID
            {
                get
                {
                    var result = (OcaUint32)Native.METH_GRP_OcaGlobalBlockTypeIdentifier_QRY_iD_GET_OcaUint32__SAFE_(m_native);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public sealed override bool Equals(object obj)
            {
                // A null obj or one of another type becomes null through as, so the typed overload
                // returns false.
                var other = obj as OcaGlobalBlockTypeIdentifier;
                return Equals(other);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public bool Equals(OcaGlobalBlockTypeIdentifier other)
            {
                // Null is never equal. Otherwise the native comparison behind operator == decides,
                // so Equals and == give the same answer for non-null arguments.
                bool nativeCallResult = (null != (object)other ? true : false);
                if (nativeCallResult)
                    nativeCallResult = (this == other ? true : false);
                return nativeCallResult;
            }

            public sealed override int GetHashCode()
            {
                // Combines both parts by XOR, for example hashes 5 and 3 give 6. Each call makes
                // two native reads.
                var id = (OcaUint32)ID;
                var result = (int)(Authority.GetHashCode() ^ id.GetHashCode());
                GC.KeepAlive(this);
                return result;
            }

            [SecurityCritical]
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                if (null == info)
                    throw new System.ArgumentNullException("info");
                // Native code writes the serialized form through the writer, and the buffer is
                // stored under the key byteStream before the using block disposes the writer.
                using (SerializationWriter writer = new SerializationWriter())
                {
                    Native_OcaGlobalBlockTypeIdentifier.__SAFE_.GetObjectData(m_native, SerializationWriter.Destination, writer.Writer);
                    info.AddValue("byteStream", writer.GetBuffer());
                }
                GC.KeepAlive(this);
            }

            /// <summary>
            /// Returns the raw pointer, which the wrapper still owns, so other wrappers can pass it
            /// to native calls. It must not be deleted by the caller or used after DestructNative.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal global::OcaGlobalBlockTypeIdentifier* op_Implicit()
            {
                return m_native;
            }

            /// <summary>
            /// Wraps an existing native pointer through a constructor that takes that pointer.
            /// </summary>
            public static explicit operator OcaGlobalBlockTypeIdentifier(void* value)
            {
                return new OcaGlobalBlockTypeIdentifier((global::OcaGlobalBlockTypeIdentifier*)value);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool operator ==(OcaGlobalBlockTypeIdentifier lhs, OcaGlobalBlockTypeIdentifier rhs)
            {
                // Both null gives true and exactly one null gives false. Two live wrappers are
                // compared by the native equality routine.
                bool nativeCallResult = false;
                if (null != (object)lhs)
                {
                    if (null != (object)rhs)
                        nativeCallResult = Native_OcaGlobalBlockTypeIdentifier.__SAFE_.op_equalsEquals2(lhs.m_native,rhs.m_native);
                }
                else
                    nativeCallResult = null == (object)rhs;
                GC.KeepAlive(lhs);
                GC.KeepAlive(rhs);
                return nativeCallResult;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool operator !=(OcaGlobalBlockTypeIdentifier lhs, OcaGlobalBlockTypeIdentifier rhs)
            {
                // Defined as the negation of ==, so null handling is identical.
                return !(lhs == rhs) ? true : false;
            }

            private void DestructNative()
            {
                // Reads the pointer once, marks the native object invalid before deleting it, then
                // clears the field so a second call finds null and does nothing.
                var native = m_native;
                if (native != null)
                {
                    Native.METH_GRP_OcaGlobalBlockTypeIdentifier_CMD_SetInvalid__SAFE_(native);
                    Native.delete(native, 32);
                }
                m_native = null;
            }

            /// <summary>
            /// The disposing flag is ignored, so both paths release the native object the same way.
            /// </summary>
            [HandleProcessCorruptedStateExceptions]
            protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                DestructNative();
            }

        }// OcaGlobalBlockTypeIdentifier

    }
}// Oca.Occ.DataTypes

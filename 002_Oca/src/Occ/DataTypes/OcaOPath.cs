/*
 * Wraps a native object path, pairing a network host ID with an object number, in a managed class
 * that owns one native object through m_native. Constructors allocate native memory, construct
 * into it, and free it if construction throws. DestructNative later marks the object invalid and
 * deletes it. HostID and ONo are read from native code on each access, and equality is settled
 * natively by ==; hashing, serialization and both Equals overloads build on those members.
 * OcaNetworkHostID supplies both the host argument and the HostID result.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using Oca.Occ.DataTypes.Helpers;
namespace Oca.Occ.DataTypes
{
    namespace Framework
    {
        [Serializable]
        public sealed unsafe partial class OcaOPath : ISerializable, System.IEquatable<OcaOPath>
        {
            /// <summary>
            /// Owned native object; it is null when allocation returned null and after
            /// DestructNative.
            /// </summary>
            [SecurityCritical]
            private global::OcaOPath* m_native;

            /// <summary>
            /// A null source throws before allocation. If native allocation returns null, no
            /// constructor runs and the wrapper keeps a null pointer without throwing.
            /// </summary>
            public OcaOPath(OcaOPath source)
            {
                m_native = null;
                if (null == (object)source)
                    throw new System.ArgumentNullException(nameof(source));
                {
                    var native = (global::OcaOPath*)Native.new_OcaOPath__SAFE_(48);
                    // Becomes true only after the native constructor returns, so the finally block
                    // frees the allocation just when construction threw; allocation and delete get
                    // the same size value.
                    bool nativeInitSucceeded = false;
                    global::OcaOPath* nativeCallResult;
                    try
                    {
                        nativeCallResult = native != null ? Native.OcaOPath___ctor__OcaOPath___SAFE_(native,source.m_native) : null;
                        nativeInitSucceeded = true;
                    }
                    finally
                    {
                        if (!nativeInitSucceeded)
                            Native.delete(native, 48);
                    }
                    // Assigned after the try, so a failed construction never leaves the field
                    // pointing at freed memory.
                    m_native = nativeCallResult;
                    GC.KeepAlive(source);
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// Takes the host by its native pointer and the object number as a uint; a null hostID
            /// throws before any allocation.
            /// </summary>
            public OcaOPath(Oca.Occ.DataTypes.Network.OcaNetworkHostID hostID, OcaONo oNo)
            {
                m_native = null;
                if (null == (object)hostID)
                    throw new System.ArgumentNullException(nameof(hostID));
                {
                    var native = (global::OcaOPath*)Native.new_OcaOPath__SAFE_(48);
                    bool nativeInitSucceeded = false;
                    global::OcaOPath* nativeCallResult;
                    try
                    {
                        nativeCallResult = native != null ? Native.OcaOPath___ctor__OcaNetworkHostID_OcaONo___SAFE_(native,hostID.op_Implicit(),(uint)oNo) : null;
                        nativeInitSucceeded = true;
                    }
                    finally
                    {
                        if (!nativeInitSucceeded)
                            Native.delete(native, 48);
                    }
                    m_native = nativeCallResult;
                    // Keeps hostID reachable until the native constructor has finished using its
                    // pointer.
                    GC.KeepAlive(hostID);
                    GC.KeepAlive(this);
                }
            }

            public Oca.Occ.DataTypes.Network.OcaNetworkHostID HostID
            {
                get
                {
                    // Converts the native result into a managed OcaNetworkHostID on every read;
                    // nothing is cached.
                    var result = (Oca.Occ.DataTypes.Network.OcaNetworkHostID)Native.METH_GRP_OcaOPath_QRY_HostID_GET_OcaNetworkHostID__SAFE_(m_native);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            public OcaONo ONo
            {
                get
                {
                    var result = (OcaONo)Native.METH_GRP_OcaOPath_QRY_ONo_GET_OcaONo__SAFE_(m_native);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public sealed override bool Equals(object obj)
            {
                // A null obj or one of another type turns into null through as, so the typed
                // overload returns false.
                var other = obj as OcaOPath;
                return Equals(other);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public bool Equals(OcaOPath other)
            {
                // Null is never equal. Otherwise the native comparison behind == decides, keeping
                // Equals and == in step.
                bool nativeCallResult = (null != (object)other ? true : false);
                if (nativeCallResult)
                    nativeCallResult = (this == other ? true : false);
                return nativeCallResult;
            }

            public sealed override int GetHashCode()
            {
                // XOR of the host and object-number hashes, for example 12 and 10 give 6. Each
                // call makes two native reads and builds a managed host wrapper.
                var oNo = (OcaONo)ONo;
                var result = (int)(HostID.GetHashCode() ^ oNo.GetHashCode());
                GC.KeepAlive(this);
                return result;
            }

            [SecurityCritical]
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                if (null == info)
                    throw new System.ArgumentNullException("info");
                // Native code writes the serialized path through the writer, and the buffer is
                // stored under byteStream before the writer is disposed.
                using (SerializationWriter writer = new SerializationWriter())
                {
                    Native_OcaOPath.__SAFE_.GetObjectData(m_native, SerializationWriter.Destination, writer.Writer);
                    info.AddValue("byteStream", writer.GetBuffer());
                }
                GC.KeepAlive(this);
            }

            /// <summary>
            /// Returns the owned raw pointer for native calls made by other wrappers; callers must
            /// not delete it or keep it past DestructNative.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal global::OcaOPath* op_Implicit()
            {
                return m_native;
            }

            /// <summary>
            /// Wraps an existing native pointer through a constructor that takes that pointer.
            /// </summary>
            public static explicit operator OcaOPath(void* value)
            {
                return new OcaOPath((global::OcaOPath*)value);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool operator ==(OcaOPath lhs, OcaOPath rhs)
            {
                // Both null gives true and exactly one null gives false. Two live wrappers are
                // compared by the native routine.
                bool nativeCallResult = false;
                if (null != (object)lhs)
                {
                    if (null != (object)rhs)
                        nativeCallResult = Native_OcaOPath.__SAFE_.op_equalsEquals2(lhs.m_native,rhs.m_native);
                }
                else
                    nativeCallResult = null == (object)rhs;
                GC.KeepAlive(lhs);
                GC.KeepAlive(rhs);
                return nativeCallResult;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool operator !=(OcaOPath lhs, OcaOPath rhs)
            {
                // Negation of ==, so null cases behave the same way.
                return !(lhs == rhs) ? true : false;
            }

            private void DestructNative()
            {
                // Reads the pointer once, marks the native object invalid, deletes it, then clears
                // the field so a repeated call does nothing.
                var native = m_native;
                if (native != null)
                {
                    Native.METH_GRP_OcaOPath_CMD_SetInvalid__SAFE_(native);
                    Native.delete(native, 48);
                }
                m_native = null;
            }

            /// <summary>
            /// The disposing flag is not used; every call releases the native object the same way.
            /// </summary>
            [HandleProcessCorruptedStateExceptions]
            protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                DestructNative();
            }

        }// OcaOPath

    }
}// Oca.Occ.DataTypes

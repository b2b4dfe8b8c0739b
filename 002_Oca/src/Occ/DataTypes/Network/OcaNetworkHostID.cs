/*
 * Wraps a native network host identifier, built from a blob, in a managed class that owns one
 * native object through m_native. Unlike the sealed wrappers it can be subclassed: a protected
 * constructor leaves the pointer null, Equals is virtual, and the Native property hands derived
 * code the pointer. Constructors allocate and construct natively, freeing the allocation if
 * construction throws. Equality and hashing go through native calls, and OcaOPath passes this
 * type's pointer to its own native constructor.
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
    namespace Network
    {
        [Serializable]
        public unsafe partial class OcaNetworkHostID : ISerializable, System.IEquatable<OcaNetworkHostID>
        {
            /// <summary>
            /// Null after the protected constructor and when native allocation returned null.
            /// </summary>
            [SecurityCritical]
            private global::OcaNetworkHostID* m_native;

            /// <summary>
            /// Leaves the wrapper without any native object, as a starting point for derived
            /// classes.
            /// </summary>
            protected OcaNetworkHostID()
            {
                m_native = null;
            }

            public OcaNetworkHostID(OcaNetworkHostID source)
            {
                m_native = null;
                if (null == (object)source)
                    throw new System.ArgumentNullException(nameof(source));
                {
                    // global:: is required on every native call in this class, because its own
                    // Native property would otherwise be found first by name lookup.
                    var native = (global::OcaNetworkHostID*)global::Native.new_OcaNetworkHostID__SAFE_(32);
                    // Set only once the native constructor returns, so the finally block frees the
                    // allocation just when that constructor threw.
                    bool nativeInitSucceeded = false;
                    global::OcaNetworkHostID* nativeCallResult;
                    try
                    {
                        nativeCallResult = native != null ? global::Native.OcaNetworkHostID___ctor__OcaNetworkHostID___SAFE_(native,source.m_native) : null;
                        nativeInitSucceeded = true;
                    }
                    finally
                    {
                        if (!nativeInitSucceeded)
                            global::Native.delete(native, 32);
                    }
                    // Assigned after the try, so a failed construction leaves the field null
                    // rather than pointing at freed memory.
                    m_native = nativeCallResult;
                    GC.KeepAlive(source);
                    GC.KeepAlive(this);
                }
            }

            public OcaNetworkHostID(OcaBlob value)
            {
                m_native = null;
                if (null == (object)value)
                    throw new System.ArgumentNullException(nameof(value));
                {
                    var native = (global::OcaNetworkHostID*)global::Native.new_OcaNetworkHostID__SAFE_(32);
                    bool nativeInitSucceeded = false;
                    global::OcaNetworkHostID* nativeCallResult;
                    try
                    {
                        // The blob is passed by its native pointer, so value must stay alive until
                        // this call ends; the KeepAlive below ensures that.
                        nativeCallResult = native != null ? global::Native.OcaNetworkHostID___ctor__OcaBlob___SAFE_(native,value.op_Implicit()) : null;
                        nativeInitSucceeded = true;
                    }
                    finally
                    {
                        if (!nativeInitSucceeded)
                            global::Native.delete(native, 32);
                    }
                    m_native = nativeCallResult;
                    GC.KeepAlive(value);
                    GC.KeepAlive(this);
                }
            }

            public OcaBlob Value
            {
                get
                {
                    // Fetched from native code on every read and converted to a managed blob.
                    var result = (OcaBlob)global::Native.METH_GRP_OcaNetworkHostID_QRY_Value_GET_OcaBlob__SAFE_(m_native);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Equals(object obj)
            {
                var other = obj as OcaNetworkHostID;
                return Equals(other);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool Equals(OcaNetworkHostID other)
            {
                // Null is never equal. Otherwise == decides through the native comparison, and
                // derived classes may override this typed overload.
                bool nativeCallResult = (null != (object)other ? true : false);
                if (nativeCallResult)
                    nativeCallResult = (this == other ? true : false);
                return nativeCallResult;
            }

            public override int GetHashCode()
            {
                // The hash comes from the blob value alone, read natively on each call.
                var result = (int)Value.GetHashCode();
                GC.KeepAlive(this);
                return result;
            }

            /// <summary>
            /// Raw pointer for other wrappers' native calls, such as the OcaOPath constructor;
            /// ownership stays with this wrapper.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal global::OcaNetworkHostID* op_Implicit()
            {
                return m_native;
            }

            public static explicit operator OcaNetworkHostID(void* value)
            {
                return new OcaNetworkHostID((global::OcaNetworkHostID*)value);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool operator ==(OcaNetworkHostID lhs, OcaNetworkHostID rhs)
            {
                // Both null gives true and one null gives false. Two live wrappers are compared
                // natively.
                bool nativeCallResult = false;
                if (null != (object)lhs)
                {
                    if (null != (object)rhs)
                        nativeCallResult = Native_OcaNetworkHostID.__SAFE_.op_equalsEquals2(lhs.m_native,rhs.m_native);
                }
                else
                    nativeCallResult = null == (object)rhs;
                GC.KeepAlive(lhs);
                GC.KeepAlive(rhs);
                return nativeCallResult;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public static bool operator !=(OcaNetworkHostID lhs, OcaNetworkHostID rhs)
            {
                return !(lhs == rhs) ? true : false;
            }

            /// <summary>
            /// Lets derived classes in this assembly reach the pointer. Its name hides the global
            /// Native class inside this type.
            /// </summary>
            private protected global::OcaNetworkHostID* Native
            {
                get
                {
                    return m_native;
                }
            }

            /// <summary>
            /// Virtual so derived classes can extend cleanup; the disposing flag is not used.
            /// </summary>
            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                DestructNative();
            }

        }// OcaNetworkHostID

    }
}// Oca.Occ.DataTypes

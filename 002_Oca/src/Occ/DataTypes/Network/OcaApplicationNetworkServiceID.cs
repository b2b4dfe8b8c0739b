/*
 * Wraps a native application network service ID, built from an OcaBlob value, in a managed object
 * that holds a 32-byte native block. Each public constructor allocates the block, constructs the
 * native value in it, and frees the block again if construction throws. Value, equality and
 * hashing then read through the stored pointer. The class is open to derivation: the protected
 * constructor leaves the pointer null, Native exposes it to derived types, and Dispose and the
 * typed Equals are virtual.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Oca.Occ.DataTypes.Helpers;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;

namespace Oca.Occ.DataTypes.Network
{
[Serializable]
[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "byte", Justification = "A request from Conmpany.")]
public partial class OcaApplicationNetworkServiceID : ISerializable, IEquatable<OcaApplicationNetworkServiceID>
{
    /// <summary>
    /// Owned native copy; null until a constructor succeeds, and Dispose releases it.
    /// </summary>
    [SecurityCritical]
    unsafe private global::OcaApplicationNetworkServiceID* m_native;

    /// <summary>
    /// Creates an instance with no native value, for use by derived types.
    /// </summary>
    unsafe protected OcaApplicationNetworkServiceID()
    {
        m_native = null;
    }

    /// <summary>
    /// Copy constructor: throws on a null source, and otherwise constructs the native value in
    /// place from source's native value.
    /// </summary>
    unsafe public OcaApplicationNetworkServiceID(OcaApplicationNetworkServiceID source)
    {
        m_native = null;
        if (null == (object)source)
        {
            throw new ArgumentNullException("source");
        }
        global::OcaApplicationNetworkServiceID* @this = (global::OcaApplicationNetworkServiceID*)NativeMethods.OperatorNew(32UL);
        try
        {
            global::OcaApplicationNetworkServiceID* retval__ = (@this != null) ? NativeMethods.ConstructNetworkServiceID(@this, (global::OcaApplicationNetworkServiceID*)source.m_native) : null;
            m_native = retval__;
        }
        catch
        {
            // Construction failed after allocation, so the raw block is freed here and the
            // exception rethrown, leaving m_native null.
            if (@this != null) { NativeMethods.OperatorDelete((void*)@this, 32UL); }
            throw;
        }
        GC.KeepAlive(source);
        GC.KeepAlive(this);
    }

    unsafe public OcaApplicationNetworkServiceID(OcaBlob value)
    {
        m_native = null;
        if (null == (object)value)
        {
            throw new ArgumentNullException("value");
        }
        global::OcaApplicationNetworkServiceID* @this = (global::OcaApplicationNetworkServiceID*)NativeMethods.OperatorNew(32UL);
        try
        {
            // The blob is passed as its raw native pointer. GC.KeepAlive below keeps value
            // reachable until this call has returned.
            global::OcaApplicationNetworkServiceID* retval__ = (@this != null) ? NativeMethods.ConstructNetworkServiceID(@this, ((global::OcaBlob*)value.op_Implicit())) : null;
            m_native = retval__;
        }
        catch
        {
            if (@this != null) { NativeMethods.OperatorDelete((void*)@this, 32UL); }
            throw;
        }
        GC.KeepAlive(value);
        GC.KeepAlive(this);
    }

    unsafe public OcaBlob Value
    {
        get
        {
            // Turns the native getter's result into a managed OcaBlob through OcaBlob's explicit
            // pointer conversion.
            OcaBlob retval__ = (OcaBlob)(NativeMethods.GetNetworkServiceIDValue(m_native));
            GC.KeepAlive(this);
            return retval__;
        }
    }

    [return:MarshalAs(UnmanagedType.U1)]
    public override bool Equals(Object obj)
    {
        OcaApplicationNetworkServiceID other = (obj as OcaApplicationNetworkServiceID);
        return Equals(other);
    }

    [return:MarshalAs(UnmanagedType.U1)]
    public virtual bool Equals(OcaApplicationNetworkServiceID other)
    {
        // A null other is never equal; otherwise the result comes from operator==, which compares
        // the native values.
        bool retval = (null != (object)other);
        if (retval)
        {
            retval = (this == other);
        }
        return retval;
    }

    public override int GetHashCode()
    {
        // Uses only the hash of Value, so the hash depends on nothing but the blob.
        int retval = Value.GetHashCode();
        GC.KeepAlive(this);
        return retval;
    }

    unsafe internal /*conversion*/ global::OcaApplicationNetworkServiceID* op_Implicit()
    {
        return m_native;
    }

    unsafe public static explicit operator OcaApplicationNetworkServiceID(void* value)
    {
        return new OcaApplicationNetworkServiceID((global::OcaApplicationNetworkServiceID*)value);
    }

    /// <summary>
    /// Null on both sides compares equal and null on one side compares unequal. Only two non-null
    /// wrappers reach the native comparison.
    /// </summary>
    [return:MarshalAs(UnmanagedType.U1)]
    unsafe public static bool operator==(OcaApplicationNetworkServiceID lhs, OcaApplicationNetworkServiceID rhs)
    {
        bool retval = false;
        if (null != (object)lhs)
        {
            if (null != (object)rhs)
            {
                retval = NativeMethods.NetworkServiceIDEquals(lhs.m_native, rhs.m_native);
            }
        }
        else
        {
            retval = (null == (object)rhs);
        }
        GC.KeepAlive(lhs);
        GC.KeepAlive(rhs);
        return retval;
    }

    [return:MarshalAs(UnmanagedType.U1)]
    public static bool operator!=(OcaApplicationNetworkServiceID lhs, OcaApplicationNetworkServiceID rhs)
    {
        return (!(lhs == rhs));
    }
    
    /// <summary>
    /// Lets derived types pass the native pointer to native calls, while ownership stays with this
    /// object.
    /// </summary>
    unsafe private protected global::OcaApplicationNetworkServiceID* Native
    {
        get
        {
            return m_native;
        }
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void
        Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Releases the native value whether disposing is true or false.
        ReleaseNative();
    }


}
}

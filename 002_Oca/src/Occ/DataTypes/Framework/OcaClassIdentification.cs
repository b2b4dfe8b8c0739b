/*
 * Wraps a native class identification, built from a class ID and a class version number, in a
 * managed object that owns a 64-byte native block. The constructors allocate the block, build the
 * native value in it and store the pointer in m_native. The properties, the equality operator and
 * serialization all read through that pointer. ReleaseNative destroys and frees the block and
 * leaves m_native null. GC.KeepAlive calls keep each wrapper reachable until the native call that
 * uses its pointer has returned.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Security;
using Oca.Occ.DataTypes.Helpers;
using System.Runtime.InteropServices;

namespace Oca.Occ.DataTypes.Framework
{
[Serializable]
public sealed partial class OcaClassIdentification : ISerializable, IEquatable<OcaClassIdentification>
{

/// <summary>
/// Copy constructor: allocates raw memory and constructs the native value in place from source's
/// native value. If construction throws, it frees the raw block before rethrowing, so m_native
/// stays null on failure.
/// </summary>
unsafe public OcaClassIdentification(OcaClassIdentification source)
{
    m_native = null;
    if (null == (object)source)
    {
        throw new ArgumentNullException("source");
    }
    global::OcaClassIdentification* @this = (global::OcaClassIdentification*)NativeMethods.OperatorNew(64UL);
    try
    {
        global::OcaClassIdentification* t__ = (@this != null) ? NativeMethods.ConstructClassIdentification(@this, (global::OcaClassIdentification*)source.m_native) : null;
        m_native = t__;
    }
    catch
    {
        if (@this != null) { NativeMethods.OperatorDelete((void*)@this, 64UL); }
        throw;
    }
    GC.KeepAlive(source);
    GC.KeepAlive(this);
}

unsafe public OcaClassIdentification(OcaClassID classID, OcaClassVersionNumber classVersion)
{
    m_native = null;
    if (null == (object)classID)
    {
        throw new ArgumentNullException("classID");
    }
    global::OcaClassIdentification* @this = (global::OcaClassIdentification*)NativeMethods.OperatorNew(64UL);
    try
    {
        // classID is passed as its raw native pointer and the version as a plain ushort. A null
        // block from OperatorNew leaves m_native null rather than throwing here.
        global::OcaClassIdentification* t__ = (@this != null) ? NativeMethods.ConstructClassIdentification(@this, ((global::OcaClassID*)classID.op_Implicit()), ((ushort)classVersion)) : null;
        m_native = t__;
    }
    catch
    {
        if (@this != null) { NativeMethods.OperatorDelete((void*)@this, 64UL); }
        throw;
    }
    GC.KeepAlive(classID);
    GC.KeepAlive(this);
}

unsafe public OcaClassID ClassID
{
    get
    {
        OcaClassID t__ = (OcaClassID)(NativeMethods.GetClassIdentificationClassID(m_native));
        GC.KeepAlive(this);
        return t__;
    }
}

unsafe public OcaClassVersionNumber ClassVersion
{
    get
    {
        UInt16 version__ = (UInt16)(NativeMethods.GetClassIdentificationClassVersion(m_native));
        OcaClassVersionNumber t__ = (OcaClassVersionNumber)version__;
        GC.KeepAlive(this);
        return t__;
    }
}

/// <summary>
/// A null obj, or one that is not an OcaClassIdentification, becomes null under the as cast, so the
/// typed Equals returns false.
/// </summary>
[return:MarshalAs(UnmanagedType.U1)]
public sealed override bool Equals(Object obj)
{
    OcaClassIdentification other = (obj as OcaClassIdentification);
    return Equals(other);
}

[return:MarshalAs(UnmanagedType.U1)]
public bool Equals(OcaClassIdentification other)
{
    bool retval = (null != (object)other);
    if (retval)
    {
        retval = (this == other);
    }
    return retval;
}

public sealed override int GetHashCode()
{
    // XORs the hashes of the two parts; for example, a class ID hash of 5 and a version hash of 3
    // give 6.
    Int32 retval = ClassID.GetHashCode() ^ ClassVersion.GetHashCode();
    GC.KeepAlive(this);
    return retval;
}

[SecurityCritical]
unsafe public void
    GetObjectData(SerializationInfo info, StreamingContext context)
{
    if (null == info)
    {
        throw new ArgumentNullException("info");
    }
    SerializationWriter serializationWriter = new SerializationWriter();
    try
    {
        // The native serializer writes into the helper writer, whose buffer is stored under the
        // key byteStream. The finally block disposes the writer whether or not this succeeds.
        NativeMethods.SerializeClassIdentification(m_native, SerializationWriter.Destination, serializationWriter.Writer);
        info.AddValue("byteStream", serializationWriter.GetBuffer());
    }
    finally { if (serializationWriter != null) { ((IDisposable)serializationWriter).Dispose(); } }
    GC.KeepAlive(this);
}

/// <summary>
/// Hands out the owned pointer without transferring it; the pointer is valid only until
/// ReleaseNative runs.
/// </summary>
unsafe internal /*conversion*/ global::OcaClassIdentification* op_Implicit()
{
    return m_native;
}

unsafe public static explicit operator OcaClassIdentification(void* value)
{
    return new OcaClassIdentification((global::OcaClassIdentification*)value);
}

[return:MarshalAs(UnmanagedType.U1)]
unsafe public static bool operator==(OcaClassIdentification lhs, OcaClassIdentification rhs)
{
    bool retval = false;
    if (null != (object)lhs)
    {
        if (null != (object)rhs)
        {
            retval = NativeMethods.ClassIdentificationEquals(lhs.m_native, rhs.m_native);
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
public static bool operator!=(OcaClassIdentification lhs, OcaClassIdentification rhs)
{
    return (!(lhs == rhs));
}

[HandleProcessCorruptedStateExceptions]
protected void
    Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
{
    // Releases the native value whatever disposing says; because ReleaseNative checks for null,
    // repeated calls do nothing.
    ReleaseNative();
}

unsafe private void
    ReleaseNative()
{
    global::OcaClassIdentification* @this = m_native;
    if (@this != null)
    {
        NativeMethods.DestroyClassIdentification(@this);
        NativeMethods.OperatorDelete((void*)@this, 64UL);
    }
    m_native = null;
}

[SecurityCritical]
unsafe private global::OcaClassIdentification* m_native;

}
}

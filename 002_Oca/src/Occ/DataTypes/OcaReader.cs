/*
 * Reads typed Oca primitive values from a byte array through a native reader interface pointer. An
 * instance is made only through the explicit conversion from a raw pointer. The private
 * constructor stores that pointer without allocating, copying or freeing anything, so the native
 * reader must outlive the wrapper. Each Read overload calls the native read function matching its
 * out type and passes the source array and the caller's position by reference. It returns the
 * native call's bool unchanged. op_Implicit gives the same pointer back for use in other native
 * calls.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Oca.Occ.DataTypes.Helpers;
using System.Runtime.InteropServices;

namespace Oca.Occ.DataTypes
{
[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Pointer conversion operator")]
public sealed class OcaReader
{
    /// <summary>
    /// Borrowed pointer set once by the constructor; no member of this class releases it.
    /// </summary>
    unsafe private IOcaReader* m_reader;

    [SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters", MessageId="0#")]
    [return:MarshalAs(UnmanagedType.U1)]
    unsafe public bool Read(OcaUint8[] source, ref Int32 position, out OcaFloat64 value)
    {
        bool retval = NativeMethods.ReadFloat64(m_reader, source, ref position, out value);
        // Keeps this wrapper reachable until the native call that used m_reader has returned.
        GC.KeepAlive(this);
        return retval;
    }

    [SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters", MessageId="0#")]
    [return:MarshalAs(UnmanagedType.U1)]
    unsafe public bool Read(OcaUint8[] source, ref Int32 position, out OcaFloat32 value)
    {
        bool retval = NativeMethods.ReadFloat32(m_reader, source, ref position, out value);
        GC.KeepAlive(this);
        return retval;
    }

    [SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters", MessageId="0#")]
    [return:MarshalAs(UnmanagedType.U1)]
    unsafe public bool Read(OcaUint8[] source, ref Int32 position, out OcaUint64 value)
    {
        bool retval = NativeMethods.ReadUint64(m_reader, source, ref position, out value);
        GC.KeepAlive(this);
        return retval;
    }

    [SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters", MessageId="0#")]
    [return:MarshalAs(UnmanagedType.U1)]
    unsafe public bool Read(OcaUint8[] source, ref Int32 position, out OcaUint32 value)
    {
        bool retval = NativeMethods.ReadUint32(m_reader, source, ref position, out value);
        GC.KeepAlive(this);
        return retval;
    }

    [SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters", MessageId="0#")]
    [return:MarshalAs(UnmanagedType.U1)]
    unsafe public bool Read(OcaUint8[] source, ref Int32 position, out OcaUint16 value)
    {
        bool retval = NativeMethods.ReadUint16(m_reader, source, ref position, out value);
        GC.KeepAlive(this);
        return retval;
    }

    [SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters", MessageId="0#")]
    [return:MarshalAs(UnmanagedType.U1)]
    unsafe public bool Read(OcaUint8[] source, ref Int32 position, out OcaUint8 value)
    {
        // Follows the same pattern for a single byte. The overload is chosen at compile time from
        // the declared type of the out argument.
        bool retval = NativeMethods.ReadUint8(m_reader, source, ref position, out value);
        GC.KeepAlive(this);
        return retval;
    }

    [SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters", MessageId="0#")]
    [return:MarshalAs(UnmanagedType.U1)]
    unsafe public bool Read(OcaUint8[] source, ref Int32 position, out OcaInt64 value)
    {
        bool retval = NativeMethods.ReadInt64(m_reader, source, ref position, out value);
        GC.KeepAlive(this);
        return retval;
    }

    [SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters", MessageId="0#")]
    [return:MarshalAs(UnmanagedType.U1)]
    unsafe public bool Read(OcaUint8[] source, ref Int32 position, out OcaInt32 value)
    {
        bool retval = NativeMethods.ReadInt32(m_reader, source, ref position, out value);
        GC.KeepAlive(this);
        return retval;
    }

    [SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters", MessageId="0#")]
    [return:MarshalAs(UnmanagedType.U1)]
    unsafe public bool Read(OcaUint8[] source, ref Int32 position, out OcaInt16 value)
    {
        bool retval = NativeMethods.ReadInt16(m_reader, source, ref position, out value);
        GC.KeepAlive(this);
        return retval;
    }

    [SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters", MessageId="0#")]
    [return:MarshalAs(UnmanagedType.U1)]
    unsafe public bool Read(OcaUint8[] source, ref Int32 position, out OcaInt8 value)
    {
        bool retval = NativeMethods.ReadInt8(m_reader, source, ref position, out value);
        GC.KeepAlive(this);
        return retval;
    }

    [SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters", MessageId="0#")]
    [return:MarshalAs(UnmanagedType.U1)]
    unsafe public bool Read(OcaUint8[] source, ref Int32 position, out OcaBoolean value)
    {
        // The overload set covers 32- and 64-bit floats, signed and unsigned integers from 8 to 64
        // bits, and booleans, each mapped to its own native function.
        bool retval = NativeMethods.ReadBoolean(m_reader, source, ref position, out value);
        GC.KeepAlive(this);
        return retval;
    }

    /// <summary>
    /// Returns the stored pointer as is, without any transfer of ownership.
    /// </summary>
    unsafe internal /*conversion*/ IOcaReader* op_Implicit()
    {
        return m_reader;
    }

    /// <summary>
    /// Wraps any pointer it is given, including null, because the private constructor stores it
    /// without checks.
    /// </summary>
    unsafe public static explicit operator OcaReader(void* value)
    {
        return new OcaReader((IOcaReader*)value);
    }

    unsafe private OcaReader(IOcaReader* reader)
    {
        m_reader = reader;
    }
}
}

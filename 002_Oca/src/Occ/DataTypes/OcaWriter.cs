/*
 * A non-owning wrapper over a native writer interface pointer, created only through the explicit
 * pointer conversion. Each Write overload forwards the value, the destination array and the
 * caller's position to the native write function for that type. GetSize asks the native side for a
 * string's size as computed with this writer.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes
{
[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Pointer conversion operator")]
public sealed class OcaWriter
{
    /// <summary>
    /// Stored by the private constructor and never freed here, so the native writer must outlive
    /// this wrapper.
    /// </summary>
    unsafe private IOcaWriter* m_writer;

    unsafe public void Write(OcaFloat64 value, OcaUint8[] destination, ref Int32 position)
    {
        NativeMethods.WriteFloat64(m_writer, value, destination, ref position);
        // Keeps this wrapper reachable until the native write using m_writer has returned.
        GC.KeepAlive(this);
    }

    unsafe public void Write(OcaFloat32 value, OcaUint8[] destination, ref Int32 position)
    {
        NativeMethods.WriteFloat32(m_writer, value, destination, ref position);
        GC.KeepAlive(this);
    }

    unsafe public void Write(OcaUint64 value, OcaUint8[] destination, ref Int32 position)
    {
        NativeMethods.WriteUint64(m_writer, value, destination, ref position);
        GC.KeepAlive(this);
    }

    unsafe public void Write(OcaUint32 value, OcaUint8[] destination, ref Int32 position)
    {
        NativeMethods.WriteUint32(m_writer, value, destination, ref position);
        GC.KeepAlive(this);
    }

    unsafe public void Write(OcaUint16 value, OcaUint8[] destination, ref Int32 position)
    {
        NativeMethods.WriteUint16(m_writer, value, destination, ref position);
        GC.KeepAlive(this);
    }

    unsafe public void Write(OcaUint8 value, OcaUint8[] destination, ref Int32 position)
    {
        NativeMethods.WriteUint8(m_writer, value, destination, ref position);
        GC.KeepAlive(this);
    }

    unsafe public void Write(OcaInt64 value, OcaUint8[] destination, ref Int32 position)
    {
        NativeMethods.WriteInt64(m_writer, value, destination, ref position);
        GC.KeepAlive(this);
    }

    unsafe public void Write(OcaInt32 value, OcaUint8[] destination, ref Int32 position)
    {
        NativeMethods.WriteInt32(m_writer, value, destination, ref position);
        GC.KeepAlive(this);
    }

    unsafe public void Write(OcaInt16 value, OcaUint8[] destination, ref Int32 position)
    {
        NativeMethods.WriteInt16(m_writer, value, destination, ref position);
        GC.KeepAlive(this);
    }

    unsafe public void Write(OcaInt8 value, OcaUint8[] destination, ref Int32 position)
    {
        NativeMethods.WriteInt8(m_writer, value, destination, ref position);
        GC.KeepAlive(this);
    }

    unsafe public void Write(OcaBoolean value, OcaUint8[] destination, ref Int32 position)
    {
        NativeMethods.WriteBoolean(m_writer, value, destination, ref position);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Throws on a null string. Otherwise it passes the string's native pointer and this writer's
    /// pointer to GetStringSize and converts the result to OcaUint32.
    /// </summary>
    unsafe public OcaUint32 GetSize(OcaString value)
    {
        if (null == value)
        {
            throw new ArgumentNullException("value");
        }
        OcaUint32 retval = (OcaUint32)(NativeMethods.GetStringSize(value.op_Implicit(), m_writer));
        GC.KeepAlive(this);
        return retval;
    }

    unsafe internal /*conversion*/ IOcaWriter* op_Implicit()
    {
        return m_writer;
    }

    /// <summary>
    /// Accepts any pointer without a null check and wraps it without taking ownership.
    /// </summary>
    unsafe public static explicit operator OcaWriter(void* value)
    {
        return new OcaWriter((IOcaWriter*)value);
    }

    unsafe private OcaWriter(IOcaWriter* writer)
    {
        m_writer = writer;
    }
}
}

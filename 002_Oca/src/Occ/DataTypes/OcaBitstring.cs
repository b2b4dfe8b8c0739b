/*
 * Wraps a native bit string of a given bit count in a managed object that owns a 24-byte native
 * block. The constructors either copy another bit string or size a new one by bit count. They
 * build the native value in place and free the block if construction throws. Single bits are read
 * and written through the range-checked indexer, and GetBitstring returns the packed bytes as a
 * managed array. NrBits and NrBytes report the native sizes. Equality goes to the native
 * comparison, and the hash mixes the bit count with at most the first ten bytes.
 */
using System;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Security;
using Oca.Occ.DataTypes.Helpers;
using System.Runtime.InteropServices;

namespace Oca.Occ.DataTypes
{
[Serializable]
[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "byte", Justification = "A request from Conmpany.")]
public sealed partial class OcaBitstring : ISerializable, IEquatable<OcaBitstring>
{
    /// <summary>
    /// Converts the byte array with ByteArrayCasts.CastArray and delegates to the overload that
    /// takes OcaUint8 values.
    /// </summary>
    public OcaBitstring(OcaUint16 nrBits, Byte[] bitstring) :
        this(nrBits, ByteArrayCasts.CastArray(bitstring))
    {
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Copy constructor: throws on a null source, and otherwise builds the native value in place
    /// from source's native value.
    /// </summary>
    unsafe public OcaBitstring(OcaBitstring source)
    {
        m_native = null;
        if (null == (object)source)
        {
            throw new ArgumentNullException("source");
        }
        global::OcaBitstring* @this = (global::OcaBitstring*)NativeMethods.OperatorNew(24UL);
        try
        {
            global::OcaBitstring* retval__ = (@this != null) ? NativeMethods.ConstructBitstring(@this, (global::OcaBitstring*)source.m_native) : null;
            m_native = retval__;
        }
        catch
        {
            if (@this != null) { NativeMethods.OperatorDelete((void*)@this, 24UL); }
            throw;
        }
        GC.KeepAlive(source);
        GC.KeepAlive(this);
    }

    unsafe public OcaBitstring(OcaUint16 nrBits)
    {
        m_native = null;
        CheckConstructorArguments(nrBits);
        global::OcaBitstring* @this = (global::OcaBitstring*)NativeMethods.OperatorNew(24UL);
        try
        {
            // The bit count goes to the native constructor as a plain ushort, so any value from 0
            // to 65535 is passed through.
            global::OcaBitstring* retval__ = (@this != null) ? NativeMethods.ConstructBitstring(@this, ((ushort)nrBits)) : null;
            m_native = retval__;
        }
        catch
        {
            if (@this != null) { NativeMethods.OperatorDelete((void*)@this, 24UL); }
            throw;
        }
        GC.KeepAlive(this);
    }

    unsafe public OcaUint16 NrBits
    {
        get
        {
            UInt16 retval__ = (UInt16)(NativeMethods.GetBitstringNrBits(m_native));
            OcaUint16 retval = (OcaUint16)retval__;
            GC.KeepAlive(this);
            return retval;
        }
    }

    unsafe public OcaUint16 NrBytes
    {
        get
        {
            UInt16 retval__ = (UInt16)(NativeMethods.GetBitstringNrBytes(m_native));
            OcaUint16 retval = (OcaUint16)retval__;
            GC.KeepAlive(this);
            return retval;
        }
    }

    /// <summary>
    /// Both accessors reject an index at or beyond NrBits before touching native memory; for
    /// example, with NrBits 10 the valid indexes are 0 to 9.
    /// </summary>
    unsafe public bool this[OcaUint16 index]
    {
        [return:MarshalAs(UnmanagedType.U1)]
        get
        {
            CheckIndexerRange(index);
            bool retval = NativeMethods.GetBitstringBit(m_native, ((ushort)index));
            GC.KeepAlive(this);
            return retval;
        }
        [param:MarshalAs(UnmanagedType.U1)]
        set
        {
            CheckIndexerRange(index);
            NativeMethods.SetBitstringBit(m_native, ((ushort)index), value);
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Reads the native byte pointer and NrBytes, then builds a managed OcaUint8 array of that many
    /// bytes with ByteArrayCasts.Copy.
    /// </summary>
    unsafe public OcaUint8[] GetBitstring()
    {
        byte* t__ = NativeMethods.GetBitstringBytes(m_native);
        OcaUint16 nrBytes = (NrBytes);
        OcaUint8[] retval = ByteArrayCasts.Copy(t__, ((ushort)nrBytes));
        GC.KeepAlive(this);
        return retval;
    }

    [return:MarshalAs(UnmanagedType.U1)]
    public sealed override bool Equals(Object obj)
    {
        OcaBitstring other = (obj as OcaBitstring);
        return Equals(other);
    }

    [return:MarshalAs(UnmanagedType.U1)]
    public bool Equals(OcaBitstring other)
    {
        bool retval = (null != (object)other);
        if (retval)
        {
            retval = (this == other);
        }
        return retval;
    }

    /// <summary>
    /// Starts from the hash of NrBits and XORs in the hashes of the first min(10, length) bytes. A
    /// 20-byte string uses bytes 0 to 9 and a 3-byte string uses bytes 0 to 2, so later bytes never
    /// affect the hash.
    /// </summary>
    public sealed override int GetHashCode()
    {
        int index;
        OcaUint8[] myBits;
        int hashcode;
        OcaUint16 nrBits = NrBits;
        hashcode = nrBits.GetHashCode();
        myBits = GetBitstring();
        index = 0;
        // This guard keeps the do-while from reading myBits[0] when the array is empty; in that
        // case the hash is just the hash of NrBits.
        if (index < Math.Min(10, myBits.Length))
        {
            do
            {
                hashcode = (hashcode ^ (myBits[index]).GetHashCode());
                index = (index + 1);
            } while (index < (Math.Min(10, myBits.Length)));
        }
        GC.KeepAlive(this);
        return hashcode;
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
            // The native serializer fills the helper writer, whose buffer is stored under
            // byteStream. The finally block disposes the writer on both success and failure.
            NativeMethods.SerializeBitstring(m_native, SerializationWriter.Destination, serializationWriter.Writer);
            info.AddValue("byteStream", serializationWriter.GetBuffer());
        }
        finally { if (serializationWriter != null) { ((IDisposable)serializationWriter).Dispose(); } }
        GC.KeepAlive(this);
    }

    unsafe internal /*conversion*/ global::OcaBitstring* op_Implicit()
    {
        return m_native;
    }

    unsafe public static explicit operator OcaBitstring(void* value)
    {
        return new OcaBitstring((global::OcaBitstring*)value);
    }

    [return:MarshalAs(UnmanagedType.U1)]
    unsafe public static bool operator==(OcaBitstring lhs, OcaBitstring rhs)
    {
        bool retval = false;
        if (null != (object)lhs)
        {
            if (null != (object)rhs)
            {
                retval = NativeMethods.BitstringEquals(lhs.m_native, rhs.m_native);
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
    public static bool operator!=(OcaBitstring lhs, OcaBitstring rhs)
    {
        return (!(lhs == rhs));
    }

    private static void
        CheckConstructorArguments(OcaUint16 nrBits, OcaUint8[] bitstring)
    {
        // nrBits must fit in the array's bits. With nrBits 13, a 1-byte array holds 8 bits and
        // throws, while a 2-byte array holds 16 and passes.
        if (((ushort)nrBits) > (bitstring.Length * 8))
        {
            // The message reports the byte count needed, which is nrBits divided by 8 and rounded
            // up. For 13, 13 >> 3 is 1, and 13 % 8 is 5, not 0, so one more byte gives 2.
            throw new ArgumentOutOfRangeException("bitstring", String.Format(CultureInfo.InvariantCulture, "The length of the array should be at least {0}", ((((ushort)nrBits) >> 3) + ((((ushort)nrBits % 8) == 0) ? 0 : 1))));
        }
    }

    private static void
        CheckConstructorArguments(OcaUint16 nrBits)
    {
    }

    private void
        CheckIndexerRange(OcaUint16 index)
    {
        // Reads NrBits from native memory on each check, so the bound follows the current native
        // size.
        if (((index) >= (NrBits)))
        {
            throw new ArgumentOutOfRangeException("index", String.Format(CultureInfo.InvariantCulture, "The index should be a value between 0 and {0}", NrBits));
        }
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected void
        Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Releases whatever disposing says; the null check in ReleaseNative makes a second call a
        // no-op.
        ReleaseNative();
    }

    unsafe private void
        ReleaseNative()
    {
        // Destroys the native value before returning its 24 bytes, then nulls the field so later
        // release attempts are skipped.
        global::OcaBitstring* @this = m_native;
        if (@this != null)
        {
            NativeMethods.DestroyBitstring(@this);
            NativeMethods.OperatorDelete((void*)@this, 24UL);
        }
        m_native = null;
    }

    [SecurityCritical]
    unsafe private global::OcaBitstring* m_native;


}
}

/*
 * Gives the native OcaString block a managed string as its whole model, with New and Of moving
 * between the two. NativeMethods builds, copies and releases blocks. It derives length, encoded
 * size, writing and ordinal comparisons from that string. The managed OcaString holds the block in
 * m_native, builds it from the string decoded from "byteStream" when deserialized, and reads its
 * text through Value.
 */
using System;
using System.Runtime.Serialization;

/// <summary>Native OcaString; its model is the managed string.</summary>
internal struct OcaString
{
    internal IntPtr Model;

    internal static unsafe string Of(OcaString* value)
    {
        return NativeHeap.Get<string>(value);
    }

    internal static unsafe OcaString* New(string value)
    {
        // The string is passed as object, so the block's model is the string itself.
        return (OcaString*)NativeHeap.New((object)value);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaString* CreateNativeString(string value) { return OcaString.New(value); }
    /// <summary>
    /// Puts other's string onto the existing block through Attach; DestroyString is its counterpart
    /// and calls Detach.
    /// </summary>
    internal static OcaString* CopyConstructString(OcaString* block, OcaString* other) { return (OcaString*)NativeHeap.Attach(block, OcaString.Of(other)); }
    internal static void DestroyString(OcaString* value) { NativeHeap.Detach(value); }
    /// <summary>
    /// The character count is cut to 16 bits, so counts above 65535 wrap.
    /// </summary>
    internal static ushort GetStringLength(OcaString* value) { return (ushort)Ocp1Codec.CharCount(OcaString.Of(value)); }
    internal static uint GetStringSize(OcaString* value, IOcaWriter* writer) { return Ocp1Codec.StringSize(OcaString.Of(value)); }
    internal static void WriteString(OcaString* value, byte** destination, IOcaWriter* writer) { Ocp1Codec.WriteString(IOcaWriter.Of(writer), OcaString.Of(value)); }
    internal static bool StringEquals(OcaString* lhs, OcaString* rhs) { return CompareStrings(lhs, rhs) == 0; }
    internal static bool StringLess(OcaString* lhs, OcaString* rhs) { return CompareStrings(lhs, rhs) < 0; }
    internal static bool StringLessOrEqual(OcaString* lhs, OcaString* rhs) { return CompareStrings(lhs, rhs) <= 0; }
    internal static bool StringGreater(OcaString* lhs, OcaString* rhs) { return CompareStrings(lhs, rhs) > 0; }
    internal static bool StringGreaterOrEqual(OcaString* lhs, OcaString* rhs) { return CompareStrings(lhs, rhs) >= 0; }

    /// <summary>
    /// Compares by UTF-16 code units, not by culture rules: "B" sorts before "a" because 66 is less
    /// than 97, and the five relational helpers above all share this order.
    /// </summary>
    private static int CompareStrings(OcaString* lhs, OcaString* rhs) { return string.CompareOrdinal(OcaString.Of(lhs), OcaString.Of(rhs)); }
}

namespace Oca.Occ.DataTypes
{
    public sealed partial class OcaString
    {
        private unsafe OcaString(global::OcaString* value)
        {
            m_native = value;
        }

        private unsafe OcaString(SerializationInfo info, StreamingContext context)
        {
            // Decoding starts at byte 0 of the stored array.
            int position = 0;
            if (!Ocp1Codec.ReadString((byte[])info.GetValue("byteStream", typeof(byte[])), ref position, out string value))
            {
                // A stream that does not decode as a string fails deserialization, so m_native is
                // never left unset.
                throw new SerializationException("Bad OcaString byteStream");
            }
            m_native = global::OcaString.New(value);
        }

        ~OcaString()
        {
            Dispose(false);
        }

        public unsafe string Value
        {
            get
            {
                string value = global::OcaString.Of(m_native);
                // Keeps the wrapper reachable until the string has been read from m_native.
                GC.KeepAlive(this);
                return value;
            }
        }
    }
}

/*
 * Holds a model GUID as one 64-bit value and derives its manufacturer code and model code from it.
 * A block can be built from a ulong, by copying another block, or from hexadecimal text, which is
 * reduced to its hex digits and then parsed. Module1 exposes the two codes both as numbers and as
 * big-endian byte arrays. The converters in the managed namespace wrap those arrays in
 * fixed-length blobs of 3 and 4 bytes, and the managed OcaModelGUID holds the block pointer and
 * can be rebuilt from a serialization stream.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

/// <summary>Native half of Oca.Occ.DataTypes.Management.OcaModelGUID.</summary>
internal struct OcaModelGUID
{
    internal IntPtr Model;
}

/// <summary>OcaModelGUID: Reserved (1 byte), MfrCode (3 bytes), ModelCode (4 bytes), held as one uint64.</summary>
internal sealed class OcaModelGUIDModel : NativeRecord
{
    /// <summary>
    /// From high to low the value holds a reserved byte, a 3-byte manufacturer code and a 4-byte
    /// model code.
    /// </summary>
    internal ulong Guid;

    internal uint MfrCode
    {
        // Shifts the model code out and masks off the reserved byte: 0x00ABCDEF12345678 gives
        // 0xABCDEF.
        get { return (uint)(Guid >> 32) & 0xFFFFFF; }
    }

    internal uint ModelCode
    {
        // Truncates to the low 32 bits: 0x00ABCDEF12345678 gives 0x12345678.
        get { return (uint)Guid; }
    }

    internal override void Io(Ocp1Io io)
    {
        io.U64(ref Guid);
    }
}

internal unsafe partial class Module1
{
    internal static OcaModelGUID* fle(OcaModelGUID* block, OcaModelGUID* source) { return NativeRecords.Copy(block, source); }
    internal static OcaModelGUID* fle(OcaModelGUID* block, ulong guid) { return NativeRecords.Make<OcaModelGUID>(block, new OcaModelGUIDModel { Guid = guid }); }

    /// <summary>From the GUID's hexadecimal text (separators are ignored).</summary>
    internal static OcaModelGUID* fle(OcaModelGUID* block, OcaString* guidString)
    {
        // Keeps only hex digits of either case, so "00ABCDEF-12345678" becomes "00ABCDEF12345678".
        // More than 16 digits do not fit in a ulong and make ulong.Parse throw, as an empty result
        // also does.
        string hex = new string(NativeRecords.Str(guidString).Where(Uri.IsHexDigit).ToArray());
        return fle(block, ulong.Parse(hex, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture));
    }

    internal static void flf(OcaModelGUID* native) { NativeRecords.Destroy(native); }
    /// <summary>
    /// On a little-endian host GetBytes(0xABCDEF) gives EF CD AB 00. Taking three bytes and
    /// reversing them gives AB CD EF, the code in big-endian order without the zero byte.
    /// </summary>
    internal static byte[] fxp(OcaModelGUID* native) { return BitConverter.GetBytes(fxr(native)).Take(3).Reverse().ToArray(); }
    /// <summary>
    /// Reverses all four bytes, so on a little-endian host 0x12345678 comes out as 12 34 56 78.
    /// </summary>
    internal static byte[] fxq(OcaModelGUID* native) { return BitConverter.GetBytes(fxs(native)).Reverse().ToArray(); }
    internal static uint fxr(OcaModelGUID* native) { return NativeRecords.Of<OcaModelGUIDModel>(native).MfrCode; }
    internal static uint fxs(OcaModelGUID* native) { return NativeRecords.Of<OcaModelGUIDModel>(native).ModelCode; }
    internal static ulong fxv(OcaModelGUID* native) { return NativeRecords.Of<OcaModelGUIDModel>(native).Guid; }
    internal static bool fxt(OcaModelGUID* lhs, OcaModelGUID* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void fxx(OcaModelGUID* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Management
{
    /// <summary>The manufacturer code (3 bytes, big-endian) as a fixed-length blob.</summary>
    internal static class MfrCodeConverter
    {
        internal static OcaBlobFixedLen ConvertNativeToManaged(byte[] value)
        {
            // The length 3 matches the three bytes fxp produces.
            return new OcaBlobFixedLen((OcaUint16)3, value);
        }
    }

    /// <summary>The model code (4 bytes, big-endian) as a fixed-length blob.</summary>
    internal static class ModelCodeConverter
    {
        internal static OcaBlobFixedLen ConvertNativeToManaged(byte[] value)
        {
            // The length 4 matches the four bytes fxq produces.
            return new OcaBlobFixedLen((OcaUint16)4, value);
        }
    }

    public sealed partial class OcaModelGUID
    {
        ~OcaModelGUID()
        {
            Dispose(false);
        }

        internal unsafe OcaModelGUID(global::OcaModelGUID* value)
        {
            m_native = value;
        }

        private unsafe OcaModelGUID(SerializationInfo info, StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaModelGUID, OcaModelGUIDModel>(info);
        }
    }
}

/*
 * Pairs the managed OcaSDPString with a native block whose model holds the SDP text as one string.
 * NativeMethods builds blocks by copying another block or from a native OcaString. It reads the
 * text back either as a length or as a new OcaString, and compares and writes records through
 * NativeRecords.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Network.MediaCoding.OcaSDPString.</summary>
internal struct OcaSDPString
{
    internal IntPtr Model;
}

/// <summary>OcaSDPString: the SDP text (OcaString).</summary>
internal sealed class OcaSDPStringModel : NativeRecord
{
    /// <summary>
    /// Starts empty rather than null, so a record built without text still has a value for Io.
    /// </summary>
    internal string Value = string.Empty;

    internal override void Io(Ocp1Io io)
    {
        io.Str(ref Value);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaSDPString* Construct(OcaSDPString* block, OcaSDPString* source) { return NativeRecords.Copy(block, source); }
    internal static OcaSDPString* Construct(OcaSDPString* block, OcaString* value) { return NativeRecords.Make<OcaSDPString>(block, new OcaSDPStringModel { Value = NativeRecords.Str(value) }); }
    internal static void Destruct(OcaSDPString* native) { NativeRecords.Destroy(native); }
    /// <summary>
    /// The character count from Ocp1Codec is cut to 16 bits, so a count above 65535 wraps.
    /// </summary>
    internal static ushort GetLength(OcaSDPString* native) { return (ushort)Ocp1Codec.CharCount(NativeRecords.Of<OcaSDPStringModel>(native).Value); }
    /// <summary>
    /// Each call returns a new OcaString block holding the same text.
    /// </summary>
    internal static OcaString* GetValue(OcaSDPString* native) { return NativeRecords.NewStr(NativeRecords.Of<OcaSDPStringModel>(native).Value); }
    internal static bool AreEqual(OcaSDPString* lhs, OcaSDPString* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void Serialize(OcaSDPString* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Network.MediaCoding
{
    public sealed partial class OcaSDPString
    {
        ~OcaSDPString()
        {
            // Runs Dispose with false, the finalizer path, when the wrapper is collected without
            // having been disposed.
            Dispose(false);
        }

        internal unsafe OcaSDPString(global::OcaSDPString* value)
        {
            m_native = value;
        }

        private unsafe OcaSDPString(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaSDPString, OcaSDPStringModel>(info);
        }
    }
}

/*
 * Identifies a library volume by the object number of its library and a volume ID, both uint32.
 * The Module1 functions frl to fsz create, copy, read, compare, serialize and destroy identifier
 * blocks through NativeRecords. The managed OcaLibVolIdentifier class finalizes through
 * Dispose(false) and can be rebuilt from serialization info. OcaLibParamSetAssignmentModel embeds
 * this model as its ParamSetIdentifier.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Library.OcaLibVolIdentifier.</summary>
internal struct OcaLibVolIdentifier
{
    internal IntPtr Model;
}

/// <summary>OcaLibVolIdentifier: Library (ONo, uint32), ID (OcaLibVolID, uint32).</summary>
internal sealed class OcaLibVolIdentifierModel : NativeRecord
{
    internal uint Library;
    internal uint ID;

    /// <summary>
    /// Eight bytes on the wire: the library object number first, then the volume ID.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.U32(ref Library);
        io.U32(ref ID);
    }
}

internal unsafe partial class Module1
{
    internal static OcaLibVolIdentifier* frl(OcaLibVolIdentifier* block, OcaLibVolIdentifier* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// Builds a fresh model from library and id and lets NativeRecords.Make place it in the
    /// caller's block. The frl overload above copies from an existing block instead.
    /// </summary>
    internal static OcaLibVolIdentifier* frl(OcaLibVolIdentifier* block, uint library, uint id) { return NativeRecords.Make<OcaLibVolIdentifier>(block, new OcaLibVolIdentifierModel { Library = library, ID = id }); }
    internal static void frm(OcaLibVolIdentifier* native) { NativeRecords.Destroy(native); }
    /// <summary>
    /// fsv returns the library number and fsw the volume ID, each read straight from the model.
    /// </summary>
    internal static uint fsv(OcaLibVolIdentifier* native) { return NativeRecords.Of<OcaLibVolIdentifierModel>(native).Library; }
    internal static uint fsw(OcaLibVolIdentifier* native) { return NativeRecords.Of<OcaLibVolIdentifierModel>(native).ID; }
    internal static bool fsx(OcaLibVolIdentifier* lhs, OcaLibVolIdentifier* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void fsz(OcaLibVolIdentifier* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Library
{
    unsafe public sealed partial class OcaLibVolIdentifier
    {
        ~OcaLibVolIdentifier()
        {
            Dispose(false);
        }

        private unsafe OcaLibVolIdentifier(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaLibVolIdentifier, OcaLibVolIdentifierModel>(info);
        }
    }
}

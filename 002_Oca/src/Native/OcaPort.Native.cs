/*
 * Represents a block-matrix port as a model of owner number, port ID and name attached to a native
 * block. NativeMethods builds, copies, reads, compares and serializes blocks carrying that model.
 * Equality goes through NativeRecords.Equal, while the four ordering functions share ComparePort.
 * The getters for the ID and the name return new blocks.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.BlockMatrix.OcaPort.</summary>
internal struct OcaPort
{
    internal IntPtr Model;
}

/// <summary>OcaPort: Owner (ONo, uint32), ID (OcaPortID), Name (OcaString).</summary>
internal sealed class OcaPortModel : NativeRecord
{
    internal uint Owner;
    internal OcaPortIDModel ID = new OcaPortIDModel();
    /// <summary>
    /// The name starts out empty, so a default model still has a string for Io to encode.
    /// </summary>
    internal string Name = string.Empty;

    internal override void Io(Ocp1Io io)
    {
        io.U32(ref Owner);
        io.Rec(ref ID);
        io.Str(ref Name);
    }

    /// <summary>Ports order by owner, then port ID.</summary>
    internal int CompareTo(OcaPortModel other)
    {
        // The owner decides first: owner 1 against owner 2 gives -1 whatever the IDs are. When the
        // owners match, the port ID decides by mode and then index. The name takes no part, so
        // ports that differ only by name compare as 0.
        return Owner != other.Owner ? Owner.CompareTo(other.Owner) : ID.CompareTo(other.ID);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaPort* OcaPort_Construct(OcaPort* block, OcaPort* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// The ID and the name are read out of their own blocks into the new model.
    /// </summary>
    internal static OcaPort* OcaPort_Construct(OcaPort* block, uint owner, OcaPortID* id, OcaString* name) { return NativeRecords.Make<OcaPort>(block, new OcaPortModel { Owner = owner, ID = NativeRecords.Of<OcaPortIDModel>(id), Name = NativeRecords.Str(name) }); }
    internal static void OcaPort_Destruct(OcaPort* native) { NativeRecords.Destroy(native); }
    internal static uint OcaPort_GetOwner(OcaPort* native) { return NativeRecords.Of<OcaPortModel>(native).Owner; }
    internal static OcaPortID* OcaPort_GetID(OcaPort* native) { return NativeRecords.New<OcaPortID>(NativeRecords.Of<OcaPortModel>(native).ID); }
    /// <summary>
    /// Returns a new string block holding a copy of the name text.
    /// </summary>
    internal static OcaString* OcaPort_GetName(OcaPort* native) { return NativeRecords.NewStr(NativeRecords.Of<OcaPortModel>(native).Name); }
    internal static bool OcaPort_Equals(OcaPort* lhs, OcaPort* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void OcaPort_Serialize(OcaPort* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
    /// <summary>
    /// All four ordering operators reduce to the sign of ComparePort.
    /// </summary>
    internal static bool OcaPort_LessThan(OcaPort* lhs, OcaPort* rhs) { return ComparePort(lhs, rhs) < 0; }
    internal static bool OcaPort_LessThanOrEqual(OcaPort* lhs, OcaPort* rhs) { return ComparePort(lhs, rhs) <= 0; }
    internal static bool OcaPort_GreaterThan(OcaPort* lhs, OcaPort* rhs) { return ComparePort(lhs, rhs) > 0; }
    internal static bool OcaPort_GreaterThanOrEqual(OcaPort* lhs, OcaPort* rhs) { return ComparePort(lhs, rhs) >= 0; }
    private static int ComparePort(OcaPort* lhs, OcaPort* rhs) { return NativeRecords.Of<OcaPortModel>(lhs).CompareTo(NativeRecords.Of<OcaPortModel>(rhs)); }
}

namespace Oca.Occ.DataTypes.BlockMatrix
{
    public sealed partial class OcaPort
    {
        ~OcaPort()
        {
            Dispose(false);
        }

        internal unsafe OcaPort(global::OcaPort* value)
        {
            m_native = value;
        }

        private unsafe OcaPort(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaPort, OcaPortModel>(info);
        }
    }
}

/*
 * Holds a port ID as a model of a byte-sized mode and a uint16 index attached to a native block.
 * Module1 builds, copies and destroys these blocks, reads their fields, checks equality, orders
 * them and writes them. The ordering functions go through ComparePortID, which compares mode first
 * and then index. The mode is stored as the internal enum and converted to the public BlockMatrix
 * enum when read.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.BlockMatrix.OcaPortID.</summary>
internal struct OcaPortID
{
    internal IntPtr Model;
}

/// <summary>
/// The enum declares no members, so modes exist only as byte values cast into it.
/// </summary>
internal enum OcaPortMode : byte
{
}

/// <summary>OcaPortID: Mode (uint8 enum), Index (uint16). Ordered by mode, then index.</summary>
internal sealed class OcaPortIDModel : NativeRecord
{
    internal OcaPortMode Mode;
    internal ushort Index;

    internal override void Io(Ocp1Io io)
    {
        io.Enum(ref Mode);
        io.U16(ref Index);
    }

    internal int CompareTo(OcaPortIDModel other)
    {
        // Mode 1 with index 9 against mode 2 with index 0 gives -1, because the index is looked at
        // only when the modes are equal.
        return Mode != other.Mode ? Mode.CompareTo(other.Mode) : Index.CompareTo(other.Index);
    }
}

internal unsafe partial class Module1
{
    internal static OcaPortID* fks(OcaPortID* block, OcaPortID* source) { return NativeRecords.Copy(block, source); }
    internal static OcaPortID* fks(OcaPortID* block, OcaPortMode mode, ushort index) { return NativeRecords.Make<OcaPortID>(block, new OcaPortIDModel { Mode = mode, Index = index }); }
    internal static void fkt(OcaPortID* native) { NativeRecords.Destroy(native); }
    /// <summary>
    /// Converts the stored mode to the public enum by its numeric value.
    /// </summary>
    internal static Oca.Occ.DataTypes.BlockMatrix.OcaPortMode gef(OcaPortID* native) { return (Oca.Occ.DataTypes.BlockMatrix.OcaPortMode)NativeRecords.Of<OcaPortIDModel>(native).Mode; }
    internal static ushort geg(OcaPortID* native) { return NativeRecords.Of<OcaPortIDModel>(native).Index; }
    internal static bool fkv(OcaPortID* lhs, OcaPortID* rhs) { return NativeRecords.Equal(lhs, rhs); }
    /// <summary>
    /// The mapping is geh for &lt;, gej for &lt;=, gei for &gt; and gek for &gt;=; the letters do
    /// not follow the operator order.
    /// </summary>
    internal static bool geh(OcaPortID* lhs, OcaPortID* rhs) { return ComparePortID(lhs, rhs) < 0; }
    internal static bool gej(OcaPortID* lhs, OcaPortID* rhs) { return ComparePortID(lhs, rhs) <= 0; }
    internal static bool gei(OcaPortID* lhs, OcaPortID* rhs) { return ComparePortID(lhs, rhs) > 0; }
    internal static bool gek(OcaPortID* lhs, OcaPortID* rhs) { return ComparePortID(lhs, rhs) >= 0; }
    internal static void fkw(OcaPortID* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }

    private static int ComparePortID(OcaPortID* lhs, OcaPortID* rhs)
    {
        return NativeRecords.Of<OcaPortIDModel>(lhs).CompareTo(NativeRecords.Of<OcaPortIDModel>(rhs));
    }
}

namespace Oca.Occ.DataTypes.BlockMatrix
{
    public sealed partial class OcaPortID
    {
        ~OcaPortID()
        {
            Dispose(false);
        }

        internal unsafe OcaPortID(global::OcaPortID* value)
        {
            m_native = value;
        }

        private unsafe OcaPortID(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaPortID, OcaPortIDModel>(info);
        }
    }
}

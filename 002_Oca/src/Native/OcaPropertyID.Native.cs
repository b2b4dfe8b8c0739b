/*
 * Defines the two-level ID record that property IDs, method IDs and event IDs share, namely a
 * definition level and an index, each encoded as a uint16. The OcaPropertyID functions in
 * NativeMethods build, copy, read, compare, destroy and encode blocks carrying this record. The
 * managed class only wraps a given block and frees it when finalized.
 */
using System;

/// <summary>Model of the two-level IDs (OcaPropertyID, OcaMethodID, OcaEventID): definition level and index.</summary>
internal sealed class LevelIndexModel : NativeRecord
{
    /// <summary>
    /// DefLevel is encoded before Index, so one ID takes 4 bytes on the wire.
    /// </summary>
    internal ushort DefLevel;
    internal ushort Index;

    internal override void Io(Ocp1Io io)
    {
        io.U16(ref DefLevel);
        io.U16(ref Index);
    }
}

internal struct OcaPropertyID
{
    internal IntPtr Model;
}

internal static unsafe partial class NativeMethods
{
    internal static OcaPropertyID* OcaPropertyID_Construct(OcaPropertyID* block, OcaPropertyID* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// The property index is stored in the shared Index field.
    /// </summary>
    internal static OcaPropertyID* OcaPropertyID_Construct(OcaPropertyID* block, ushort defLevel, ushort propertyIndex) { return NativeRecords.Make<OcaPropertyID>(block, new LevelIndexModel { DefLevel = defLevel, Index = propertyIndex }); }
    internal static ushort OcaPropertyID_GetDefLevel(OcaPropertyID* value) { return NativeRecords.Of<LevelIndexModel>(value).DefLevel; }
    internal static ushort OcaPropertyID_GetPropertyIndex(OcaPropertyID* value) { return NativeRecords.Of<LevelIndexModel>(value).Index; }
    internal static bool OcaPropertyID_Equals(OcaPropertyID* lhs, OcaPropertyID* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void OcaPropertyID_Destruct(OcaPropertyID* value) { NativeRecords.Destroy(value); }
    /// <summary>
    /// Appends the 4-byte encoding of the record straight to the writer's list.
    /// </summary>
    internal static void OcaPropertyID_Serialize(OcaPropertyID* value, byte** destination, IOcaWriter* writer) { IOcaWriter.Of(writer).AddRange(NativeRecords.Of<LevelIndexModel>(value).Encode()); }
}

namespace Oca.Occ.DataTypes.Framework
{
    public sealed partial class OcaPropertyID
    {
        private unsafe OcaPropertyID(global::OcaPropertyID* value)
        {
            m_native = value;
        }

        ~OcaPropertyID()
        {
            Dispose(false);
        }
    }
}

/*
 * Gives OcaEventID blocks, made of a definition level and an event index, the same Native entry
 * points as the other records, using LevelIndexModel as their model. The managed OcaEventID class
 * takes an existing block pointer in its private constructor and finalizes through Dispose(false).
 */
using System;

internal struct OcaEventID
{
    internal IntPtr Model;
}

internal static unsafe partial class Native
{
    internal static OcaEventID* OcaEventID_Construct(OcaEventID* block, OcaEventID* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// eventIndex is stored in LevelIndexModel.Index, the field that the event index getter reads
    /// back.
    /// </summary>
    internal static OcaEventID* OcaEventID_Construct(OcaEventID* block, ushort defLevel, ushort eventIndex) { return NativeRecords.Make<OcaEventID>(block, new LevelIndexModel { DefLevel = defLevel, Index = eventIndex }); }
    internal static ushort OcaEventID_GetDefLevel(OcaEventID* value) { return NativeRecords.Of<LevelIndexModel>(value).DefLevel; }
    internal static ushort OcaEventID_GetEventIndex(OcaEventID* value) { return NativeRecords.Of<LevelIndexModel>(value).Index; }
    internal static bool OcaEventID_Equal(OcaEventID* lhs, OcaEventID* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void OcaEventID_Destruct(OcaEventID* value) { NativeRecords.Destroy(value); }
    /// <summary>
    /// Appends the bytes from LevelIndexModel.Encode straight onto the writer that IOcaWriter.Of
    /// returns, instead of calling NativeRecords.Write.
    /// </summary>
    internal static void OcaEventID_GetObjectData(OcaEventID* value, byte** destination, IOcaWriter* writer) { IOcaWriter.Of(writer).AddRange(NativeRecords.Of<LevelIndexModel>(value).Encode()); }
}

namespace Oca.Occ.DataTypes.Framework
{
    public sealed partial class OcaEventID
    {
        private unsafe OcaEventID(global::OcaEventID* value)
        {
            m_native = value;
        }

        ~OcaEventID()
        {
            Dispose(false);
        }
    }
}

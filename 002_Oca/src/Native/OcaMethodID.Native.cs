/*
 * Provides the native counterparts of two OCA framework types. An OcaMethodID is a definition
 * level plus a method index, and an OcaMethod pairs an object number with such an ID. OcaMethodID
 * blocks carry a LevelIndexModel directly, while an OcaMethod carries a MethodModel that embeds
 * one. MethodConstruct therefore takes the ID's model into the method, and MethodGetMethodID wraps
 * it in a new OcaMethodID block. NativeModule supplies construction, field reads, equality,
 * destruction and serialization for both types, and the managed classes hold the pointer and call
 * Dispose(false) from their finalizers.
 */
using System;

internal struct OcaMethodID
{
    internal IntPtr Model;
}

/// <summary>Native OcaMethod; its model is a <see cref="MethodModel"/>.</summary>
internal struct OcaMethod
{
    internal IntPtr Model;
}

internal sealed class MethodModel : NativeRecord
{
    internal uint ONo;
    /// <summary>
    /// Initialised to a new model, so a method record always has an ID to encode even when none was
    /// supplied.
    /// </summary>
    internal LevelIndexModel MethodID = new LevelIndexModel();

    /// <summary>
    /// These calls set the wire order: the object number as a uint32 comes first, then the nested
    /// ID record. Reading decodes the fields in the same order.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.U32(ref ONo);
        io.Rec(ref MethodID);
    }
}

internal static unsafe partial class NativeModule
{
    internal static OcaMethodID* MethodIDConstruct(OcaMethodID* block, OcaMethodID* source) { return NativeRecords.Copy(block, source); }
    internal static OcaMethodID* MethodIDConstruct(OcaMethodID* block, ushort defLevel, ushort methodIndex) { return NativeRecords.Make<OcaMethodID>(block, new LevelIndexModel { DefLevel = defLevel, Index = methodIndex }); }
    internal static ushort MethodIDGetDefLevel(OcaMethodID* value) { return NativeRecords.Of<LevelIndexModel>(value).DefLevel; }
    internal static ushort MethodIDGetMethodIndex(OcaMethodID* value) { return NativeRecords.Of<LevelIndexModel>(value).Index; }
    internal static bool MethodIDEqual(OcaMethodID* lhs, OcaMethodID* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void MethodIDDestroy(OcaMethodID* value) { NativeRecords.Destroy(value); }
    internal static void MethodIDSerialize(OcaMethodID* value, byte** destination, IOcaWriter* writer) { IOcaWriter.Of(writer).AddRange(NativeRecords.Of<LevelIndexModel>(value).Encode()); }

    internal static OcaMethod* MethodConstruct(OcaMethod* block, OcaMethod* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// The new MethodModel takes, as its MethodID, whatever NativeRecords.Of returns for methodID's
    /// block.
    /// </summary>
    internal static OcaMethod* MethodConstruct(OcaMethod* block, uint oNo, OcaMethodID* methodID) { return NativeRecords.Make<OcaMethod>(block, new MethodModel { ONo = oNo, MethodID = NativeRecords.Of<LevelIndexModel>(methodID) }); }
    internal static uint MethodGetONo(OcaMethod* value) { return NativeRecords.Of<MethodModel>(value).ONo; }
    /// <summary>
    /// Passes the method's nested ID model to NativeRecords.New, which produces the OcaMethodID
    /// block returned to the caller.
    /// </summary>
    internal static OcaMethodID* MethodGetMethodID(OcaMethod* value) { return NativeRecords.New<OcaMethodID>(NativeRecords.Of<MethodModel>(value).MethodID); }
    internal static bool MethodEqual(OcaMethod* lhs, OcaMethod* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void MethodDestroy(OcaMethod* value) { NativeRecords.Destroy(value); }
    /// <summary>
    /// Appends the whole encoded MethodModel, object number followed by the ID record, to the
    /// writer.
    /// </summary>
    internal static void MethodSerialize(OcaMethod* value, byte** destination, IOcaWriter* writer) { IOcaWriter.Of(writer).AddRange(NativeRecords.Of<MethodModel>(value).Encode()); }
}

namespace Oca.Occ.DataTypes.Framework
{
    public sealed partial class OcaMethodID
    {
        private unsafe OcaMethodID(global::OcaMethodID* value)
        {
            m_native = value;
        }

        ~OcaMethodID()
        {
            Dispose(false);
        }
    }
}

namespace Oca.Occ.DataTypes.EventSubscription
{
    public sealed partial class OcaMethod
    {
        private unsafe OcaMethod(global::OcaMethod* value)
        {
            m_native = value;
        }

        ~OcaMethod()
        {
            Dispose(false);
        }
    }
}

/*
 * Represents a prototype port as a model of a uint32 owner, a nested prototype port ID and a name,
 * attached to a native block. The __Internal functions create, copy, free, read, compare and write
 * these blocks. The ID and name getters return new blocks. No ordering functions are defined for
 * this type.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.BlockMatrix.OcaProtoPort.</summary>
internal partial struct OcaProtoPort
{
    internal IntPtr Model;
}

/// <summary>OcaProtoPort: Owner (OcaProtoONo, uint32), ProtoID (OcaProtoPortID), Name (OcaString).</summary>
internal sealed class OcaProtoPortModel : NativeRecord
{
    internal uint Owner;
    internal OcaProtoPortIDModel ProtoID = new OcaProtoPortIDModel();
    /// <summary>
    /// The name starts out empty, so a default model encodes an empty string.
    /// </summary>
    internal string Name = string.Empty;

    internal override void Io(Ocp1Io io)
    {
        // The encoding order is owner, prototype ID, then name.
        io.U32(ref Owner);
        io.Rec(ref ProtoID);
        io.Str(ref Name);
    }
}

internal partial struct OcaProtoPort
{
    internal static unsafe partial class __Internal
    {
        internal static OcaProtoPort* CreateCopy(OcaProtoPort* block, OcaProtoPort* source) { return NativeRecords.Copy(block, source); }
        /// <summary>
        /// The prototype ID and the name are read out of their own blocks into the new model.
        /// </summary>
        internal static OcaProtoPort* Create(OcaProtoPort* block, uint owner, OcaProtoPortID* protoID, OcaString* name) { return NativeRecords.Make<OcaProtoPort>(block, new OcaProtoPortModel { Owner = owner, ProtoID = NativeRecords.Of<OcaProtoPortIDModel>(protoID), Name = NativeRecords.Str(name) }); }
        internal static void __nativeFinalizer(OcaProtoPort* native) { NativeHeap.Delete(native); }
        internal static uint GetOwner(OcaProtoPort* native) { return NativeRecords.Of<OcaProtoPortModel>(native).Owner; }
        internal static OcaProtoPortID* GetProtoID(OcaProtoPort* native) { return NativeRecords.New<OcaProtoPortID>(NativeRecords.Of<OcaProtoPortModel>(native).ProtoID); }
        /// <summary>
        /// Returns a new string block holding the name, which the caller has to free.
        /// </summary>
        internal static OcaString* GetName(OcaProtoPort* native) { return NativeRecords.NewStr(NativeRecords.Of<OcaProtoPortModel>(native).Name); }
        internal static bool op_Equal(OcaProtoPort* lhs, OcaProtoPort* rhs) { return NativeRecords.Equal(lhs, rhs); }
        internal static void GetObjectData(OcaProtoPort* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
    }
}

namespace Oca.Occ.DataTypes.BlockMatrix
{
    public sealed partial class OcaProtoPort
    {
        ~OcaProtoPort()
        {
            Dispose(false);
        }

        /// <summary>
        /// Takes ownership of the given block without copying it.
        /// </summary>
        internal unsafe OcaProtoPort(global::OcaProtoPort* value)
        {
            m_native = value;
        }

        private unsafe OcaProtoPort(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaProtoPort, OcaProtoPortModel>(info);
        }
    }
}

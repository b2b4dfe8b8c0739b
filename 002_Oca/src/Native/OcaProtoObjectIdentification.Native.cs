/*
 * Holds a prototype object identification as a model of a uint32 prototype object number and a
 * nested class identification. The partial struct is declared twice, once for its Model field and
 * once for its __Internal functions. Those functions create, copy, read, compare, free and write
 * blocks carrying the model. The finalizer function frees the block with NativeHeap.Delete, and
 * the managed class either wraps a block or rebuilds one from serialization info.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.BlockMatrix.OcaProtoObjectIdentification.</summary>
internal partial struct OcaProtoObjectIdentification
{
    internal IntPtr Model;
}

/// <summary>OcaProtoObjectIdentification: POno (uint32), ClassIdentification.</summary>
internal sealed class OcaProtoObjectIdentificationModel : NativeRecord
{
    /// <summary>
    /// PONo is encoded first as a uint32, followed by the nested class identification.
    /// </summary>
    internal uint PONo;
    internal ClassIdentificationModel ClassIdentification = new ClassIdentificationModel();

    internal override void Io(Ocp1Io io)
    {
        io.U32(ref PONo);
        io.Rec(ref ClassIdentification);
    }
}

internal partial struct OcaProtoObjectIdentification
{
    internal static unsafe partial class __Internal
    {
        internal static OcaProtoObjectIdentification* CreateCopy(OcaProtoObjectIdentification* block, OcaProtoObjectIdentification* source) { return NativeRecords.Copy(block, source); }
        /// <summary>
        /// The class identification is read from its block as a ClassIdentificationModel and placed
        /// inside the new model.
        /// </summary>
        internal static OcaProtoObjectIdentification* Create(OcaProtoObjectIdentification* block, uint pONo, OcaClassIdentification* classIdentification) { return NativeRecords.Make<OcaProtoObjectIdentification>(block, new OcaProtoObjectIdentificationModel { PONo = pONo, ClassIdentification = NativeRecords.Of<ClassIdentificationModel>(classIdentification) }); }
        internal static void __nativeFinalizer(OcaProtoObjectIdentification* native) { NativeHeap.Delete(native); }
        internal static uint GetPONo(OcaProtoObjectIdentification* native) { return NativeRecords.Of<OcaProtoObjectIdentificationModel>(native).PONo; }
        /// <summary>
        /// Each call makes a new class identification block, which the caller has to free.
        /// </summary>
        internal static OcaClassIdentification* GetClassIdentification(OcaProtoObjectIdentification* native) { return NativeRecords.New<OcaClassIdentification>(NativeRecords.Of<OcaProtoObjectIdentificationModel>(native).ClassIdentification); }
        internal static bool op_Equal(OcaProtoObjectIdentification* lhs, OcaProtoObjectIdentification* rhs) { return NativeRecords.Equal(lhs, rhs); }
        internal static void GetObjectData(OcaProtoObjectIdentification* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
    }
}

namespace Oca.Occ.DataTypes.BlockMatrix
{
    public sealed partial class OcaProtoObjectIdentification
    {
        ~OcaProtoObjectIdentification()
        {
            Dispose(false);
        }

        /// <summary>
        /// Takes ownership of the given block without copying it.
        /// </summary>
        internal unsafe OcaProtoObjectIdentification(global::OcaProtoObjectIdentification* value)
        {
            m_native = value;
        }

        private unsafe OcaProtoObjectIdentification(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Rebuilds the block and its model from the serialized state.
            m_native = NativeRecords.FromStream<global::OcaProtoObjectIdentification, OcaProtoObjectIdentificationModel>(info);
        }
    }
}

/*
 * Pairs the managed OcaObjectIdentification with a native block whose model holds an object number
 * and a nested class identification. NativeMethods builds a block by copying one or from an ONo
 * and a class identification block. It reads both fields, compares and destroys blocks, and
 * appends a block's encoding to a writer. The managed class adopts a pointer through its private
 * constructor and calls Dispose(false) from its finalizer.
 */
using System;

/// <summary>Native OcaObjectIdentification; its model is an <see cref="ObjectIdentificationModel"/>.</summary>
internal struct OcaObjectIdentification
{
    internal IntPtr Model;
}

/// <summary>
/// Holds the ONo and the class identification model, with the class identification starting as an
/// empty model, not null.
/// </summary>
internal sealed class ObjectIdentificationModel : NativeRecord
{
    internal uint ONo;
    internal ClassIdentificationModel ClassIdentification = new ClassIdentificationModel();

    internal override void Io(Ocp1Io io)
    {
        // The object number is visited before the class identification, which sets their order in
        // the encoded record.
        io.U32(ref ONo);
        io.Rec(ref ClassIdentification);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaObjectIdentification* ConstructObjectIdentification(OcaObjectIdentification* block, OcaObjectIdentification* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// The class identification model is stored as NativeRecords.Of returns it for the given block.
    /// </summary>
    internal static OcaObjectIdentification* ConstructObjectIdentification(OcaObjectIdentification* block, uint oNo, OcaClassIdentification* classIdentification) { return NativeRecords.Make<OcaObjectIdentification>(block, new ObjectIdentificationModel { ONo = oNo, ClassIdentification = NativeRecords.Of<ClassIdentificationModel>(classIdentification) }); }
    internal static uint GetObjectIdentificationONo(OcaObjectIdentification* value) { return NativeRecords.Of<ObjectIdentificationModel>(value).ONo; }
    /// <summary>
    /// Each call allocates a new native OcaClassIdentification block over the stored model.
    /// </summary>
    internal static OcaClassIdentification* GetObjectIdentificationClassIdentification(OcaObjectIdentification* value) { return NativeRecords.New<OcaClassIdentification>(NativeRecords.Of<ObjectIdentificationModel>(value).ClassIdentification); }
    internal static bool ObjectIdentificationEquals(OcaObjectIdentification* lhs, OcaObjectIdentification* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void DestroyObjectIdentification(OcaObjectIdentification* value) { NativeRecords.Destroy(value); }
    /// <summary>
    /// Adds the model's encoding, the uint32 ONo followed by the class identification, to the list
    /// behind writer.
    /// </summary>
    internal static void WriteObjectIdentification(OcaObjectIdentification* value, byte** destination, IOcaWriter* writer) { IOcaWriter.Of(writer).AddRange(NativeRecords.Of<ObjectIdentificationModel>(value).Encode()); }
}

namespace Oca.Occ.DataTypes.Framework
{
    public sealed partial class OcaObjectIdentification
    {
        private unsafe OcaObjectIdentification(global::OcaObjectIdentification* value)
        {
            // Adopts the given pointer without copying it.
            m_native = value;
        }

        ~OcaObjectIdentification()
        {
            // Finalizer path, with false marking a call from the finalizer.
            Dispose(false);
        }
    }
}

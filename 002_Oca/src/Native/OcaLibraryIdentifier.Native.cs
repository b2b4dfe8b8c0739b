/*
 * Gives OcaLibraryIdentifier its native side by pairing an OcaLibVolType with a 32-bit object
 * number in OcaLibraryIdentifierModel, which sits behind the struct's IntPtr. The _Module
 * functions allocate blocks on NativeHeap and fill them either from a copy or from the two fields.
 * They also read the fields back, compare two records and write one through an IOcaWriter.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Library.OcaLibraryIdentifier.</summary>
internal struct OcaLibraryIdentifier
{
    internal IntPtr Model;
}

/// <summary>OcaLibraryIdentifier: Type (OcaLibVolType), ONo (uint32).</summary>
internal sealed class OcaLibraryIdentifierModel : NativeRecord
{
    internal OcaLibVolTypeModel Type = new OcaLibVolTypeModel();
    internal uint ONo;

    internal override void Io(Ocp1Io io)
    {
        // The nested type record comes before the object number, and this order is the encoded
        // layout.
        io.Rec(ref Type);
        io.U32(ref ONo);
    }
}

internal static unsafe partial class OcaLibraryIdentifier_Module
{
    internal static void* operator_new(ulong size) { return NativeHeap.New(size); }
    internal static void operator_delete(void* block, ulong size) { NativeHeap.Delete(block); }
    internal static void Destroy(global::OcaLibraryIdentifier* native) { NativeRecords.Destroy(native); }
    internal static OcaLibraryIdentifier* OcaLibraryIdentifier(OcaLibraryIdentifier* block, OcaLibraryIdentifier* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// The type pointer is resolved to its model through NativeRecords.Of before the new model goes
    /// to NativeRecords.Make with the block.
    /// </summary>
    internal static OcaLibraryIdentifier* OcaLibraryIdentifier(OcaLibraryIdentifier* block, OcaLibVolType* type, uint oNo) { return NativeRecords.Make<OcaLibraryIdentifier>(block, new OcaLibraryIdentifierModel { Type = NativeRecords.Of<OcaLibVolTypeModel>(type), ONo = oNo }); }
    /// <summary>
    /// Wraps the nested model in an OcaLibVolType pointer through NativeRecords.New.
    /// </summary>
    internal static OcaLibVolType* get_Type(OcaLibraryIdentifier* native) { return NativeRecords.New<OcaLibVolType>(NativeRecords.Of<OcaLibraryIdentifierModel>(native).Type); }
    internal static uint get_ONo(OcaLibraryIdentifier* native) { return NativeRecords.Of<OcaLibraryIdentifierModel>(native).ONo; }
    internal static bool op_Call(OcaLibraryIdentifier* lhs, OcaLibraryIdentifier* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void op_Call(OcaLibraryIdentifier* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Library
{
    public sealed partial class OcaLibraryIdentifier
    {
        internal unsafe OcaLibraryIdentifier(global::OcaLibraryIdentifier* value)
        {
            m_native = value;
        }

        private unsafe OcaLibraryIdentifier(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaLibraryIdentifier, OcaLibraryIdentifierModel>(info);
        }
    }
}

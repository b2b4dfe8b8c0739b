/*
 * Holds a parameter set's target block type number and its opaque parameter bytes, and exposes
 * them through OcaLibVolData_ParamSet_Module. That module pairs raw allocation through
 * operator_new and operator_delete with construction by copy or from fields, getters, equality,
 * writing and destruction. All of these are routed through NativeHeap or NativeRecords. The
 * managed class adopts a block pointer or rebuilds one from serialization info.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Library.OcaLibVolData_ParamSet.</summary>
internal struct OcaLibVolData_ParamSet
{
    internal IntPtr Model;
}

/// <summary>OcaLibVolData_ParamSet: TargetBlockType (ONo, uint32), ParData (blob).</summary>
internal sealed class OcaLibVolData_ParamSetModel : NativeRecord
{
    internal uint TargetBlockType;
    /// <summary>
    /// An empty array rather than null, so a default model still has bytes for io.Blob to encode.
    /// </summary>
    internal byte[] ParData = new byte[0];

    /// <summary>
    /// Wire order: the uint32 target block type, then the blob.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.U32(ref TargetBlockType);
        io.Blob(ref ParData);
    }
}

internal static unsafe partial class OcaLibVolData_ParamSet_Module
{
    /// <summary>
    /// Only reserves storage of the given size; one of the two OcaLibVolData_ParamSet overloads
    /// must then fill it.
    /// </summary>
    internal static void* operator_new(ulong size) { return NativeHeap.New(size); }
    /// <summary>
    /// Pairs with operator_new. Destroy is the separate call that goes through
    /// NativeRecords.Destroy.
    /// </summary>
    internal static void operator_delete(void* block, ulong size) { NativeHeap.Delete(block); }
    internal static void Destroy(global::OcaLibVolData_ParamSet* native) { NativeRecords.Destroy(native); }
    internal static OcaLibVolData_ParamSet* OcaLibVolData_ParamSet(OcaLibVolData_ParamSet* block, OcaLibVolData_ParamSet* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// Both construction overloads share the type's name. The first copies from source; this one
    /// builds from a target number and a blob converted to bytes by NativeRecords.Blob.
    /// </summary>
    internal static OcaLibVolData_ParamSet* OcaLibVolData_ParamSet(OcaLibVolData_ParamSet* block, uint targetBlockType, OcaBlob* parData) { return NativeRecords.Make<OcaLibVolData_ParamSet>(block, new OcaLibVolData_ParamSetModel { TargetBlockType = targetBlockType, ParData = NativeRecords.Blob(parData) }); }
    internal static uint get_TargetBlockType(OcaLibVolData_ParamSet* native) { return NativeRecords.Of<OcaLibVolData_ParamSetModel>(native).TargetBlockType; }
    internal static OcaBlob* get_ParData(OcaLibVolData_ParamSet* native) { return NativeRecords.NewBlob(NativeRecords.Of<OcaLibVolData_ParamSetModel>(native).ParData); }
    /// <summary>
    /// op_Call is overloaded by signature: two record pointers compare for equality, while a record
    /// plus a destination and a writer serializes it.
    /// </summary>
    internal static bool op_Call(OcaLibVolData_ParamSet* lhs, OcaLibVolData_ParamSet* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void op_Call(OcaLibVolData_ParamSet* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Library
{
    public sealed partial class OcaLibVolData_ParamSet
    {
        internal unsafe OcaLibVolData_ParamSet(global::OcaLibVolData_ParamSet* value)
        {
            m_native = value;
        }

        private unsafe OcaLibVolData_ParamSet(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaLibVolData_ParamSet, OcaLibVolData_ParamSetModel>(info);
        }
    }
}

/*
 * Backs the managed OcaProtoSignalPath with a native block whose model is an
 * OcaProtoSignalPathModel holding a source proto port and a sink proto port. The
 * UnsafeNativeMethods entries build such blocks, either from another block or from two managed
 * ports. They also read each port out as a new native OcaProtoPort block, compare and write whole
 * records, and free blocks. The managed partial class keeps the block pointer in m_native, either
 * taking a pointer handed in or decoding the bytes that serialization stored under "byteStream".
 */
using System;
using Oca.Occ.DataTypes.BlockMatrix;

/// <summary>OcaProtoSignalPath: SourceProtoPort, SinkProtoPort (OcaProtoPort).</summary>
internal sealed class OcaProtoSignalPathModel : NativeRecord
{
    /// <summary>
    /// Both ports start as empty models, so neither field is null before a constructor or Io fills
    /// it.
    /// </summary>
    internal OcaProtoPortModel SourceProtoPort = new OcaProtoPortModel(), SinkProtoPort = new OcaProtoPortModel();

    /// <summary>
    /// The order of these two calls fixes the order of the fields in the encoded record, source
    /// port first and sink port second.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.Rec(ref SourceProtoPort);
        io.Rec(ref SinkProtoPort);
    }
}

internal static unsafe partial class UnsafeNativeMethods
{
    /// <summary>
    /// Builds the new block from the model that NativeHeap.Get returns for source.
    /// </summary>
    internal static OcaProtoSignalPath.__Internal* occ_blockmatrix_protosignalpath_ctor4(OcaProtoSignalPath.__Internal* source) { return (OcaProtoSignalPath.__Internal*)NativeHeap.New(NativeHeap.Get(source)); }

    internal static OcaProtoSignalPath.__Internal* occ_blockmatrix_protosignalpath_ctor3(Oca.Occ.DataTypes.BlockMatrix.OcaProtoPort sourcePort, Oca.Occ.DataTypes.BlockMatrix.OcaProtoPort sinkPort)
    {
        // Each managed port is turned into its native block by op_Implicit, and its
        // OcaProtoPortModel is taken from that block.
        return (OcaProtoSignalPath.__Internal*)NativeHeap.New(new OcaProtoSignalPathModel { SourceProtoPort = NativeRecords.Of<OcaProtoPortModel>(sourcePort.op_Implicit()), SinkProtoPort = NativeRecords.Of<OcaProtoPortModel>(sinkPort.op_Implicit()) });
    }

    /// <summary>
    /// Each call makes a new native OcaProtoPort block from the stored model, and SinkProtoPort
    /// below does the same for the other port.
    /// </summary>
    internal static global::OcaProtoPort* occ_blockmatrix_protosignalpath_SourceProtoPort(OcaProtoSignalPath.__Internal* native) { return NativeRecords.New<global::OcaProtoPort>(NativeRecords.Of<OcaProtoSignalPathModel>(native).SourceProtoPort); }
    internal static global::OcaProtoPort* occ_blockmatrix_protosignalpath_SinkProtoPort(OcaProtoSignalPath.__Internal* native) { return NativeRecords.New<global::OcaProtoPort>(NativeRecords.Of<OcaProtoSignalPathModel>(native).SinkProtoPort); }
    internal static bool occ_blockmatrix_protosignalpath_op_Equal(OcaProtoSignalPath.__Internal* lhs, OcaProtoSignalPath.__Internal* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void occ_blockmatrix_protosignalpath_GetObjectData(OcaProtoSignalPath.__Internal* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }

    /// <summary>Destructs and frees the block.</summary>
    internal static void occ_blockmatrix_protosignalpath_dtor1(OcaProtoSignalPath.__Internal* native) { NativeHeap.Delete(native); }
}

namespace Oca.Occ.DataTypes.BlockMatrix
{
    public sealed partial class OcaProtoSignalPath
    {
        /// <summary>The native half; its model is an OcaProtoSignalPathModel.</summary>
        public partial struct __Internal
        {
            internal IntPtr Model;
        }

        internal unsafe OcaProtoSignalPath(__Internal* value)
        {
            // Takes the pointer as given, so from here on the wrapper refers to that block.
            m_native = value;
        }

        private unsafe OcaProtoSignalPath(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Rebuilds the block from the bytes stored under "byteStream"; the cast throws if that
            // entry is not a byte array.
            m_native = (__Internal*)NativeHeap.New(NativeRecord.Decode<OcaProtoSignalPathModel>((byte[])info.GetValue("byteStream", typeof(byte[]))));
        }
    }
}

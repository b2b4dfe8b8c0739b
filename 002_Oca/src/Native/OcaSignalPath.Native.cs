/*
 * Backs the managed OcaSignalPath with a native block whose model is an OcaSignalPathModel holding
 * a source port and a sink port. UnsafeNativeMethods builds these blocks, either from another
 * block or from two managed OcaPort objects. It also returns each port as a new native OcaPort
 * block, compares and writes whole records, and frees blocks. The managed class keeps the block in
 * m_native and rebuilds it from the "byteStream" bytes when deserialized.
 */
using System;
using Oca.Occ.DataTypes.BlockMatrix;

/// <summary>OcaSignalPath: SourcePort, SinkPort (OcaPort).</summary>
internal sealed class OcaSignalPathModel : NativeRecord
{
    /// <summary>
    /// Both ports start as empty models, so neither field is null before a constructor or Io sets
    /// it.
    /// </summary>
    internal OcaPortModel SourcePort = new OcaPortModel(), SinkPort = new OcaPortModel();

    internal override void Io(Ocp1Io io)
    {
        // The call order is the encoded order, source port before sink port; swapping the two
        // calls changes the byte layout of every OcaSignalPath.
        io.Rec(ref SourcePort);
        io.Rec(ref SinkPort);
    }
}

internal static unsafe partial class UnsafeNativeMethods
{
    /// <summary>
    /// Builds the new block from the model that NativeHeap.Get returns for source.
    /// </summary>
    internal static OcaSignalPath.__Internal* occ_blockmatrix_signalpath_ctor4(OcaSignalPath.__Internal* source) { return (OcaSignalPath.__Internal*)NativeHeap.New(NativeHeap.Get(source)); }

    internal static OcaSignalPath.__Internal* occ_blockmatrix_signalpath_ctor3(Oca.Occ.DataTypes.BlockMatrix.OcaPort sourcePort, Oca.Occ.DataTypes.BlockMatrix.OcaPort sinkPort)
    {
        // Each managed port reaches its native block through op_Implicit, and its OcaPortModel is
        // taken from that block.
        return (OcaSignalPath.__Internal*)NativeHeap.New(new OcaSignalPathModel { SourcePort = NativeRecords.Of<OcaPortModel>(sourcePort.op_Implicit()), SinkPort = NativeRecords.Of<OcaPortModel>(sinkPort.op_Implicit()) });
    }

    /// <summary>
    /// Each call makes a new native OcaPort block from the stored model, and SinkPort below does
    /// the same for the sink.
    /// </summary>
    internal static global::OcaPort* occ_blockmatrix_signalpath_SourcePort(OcaSignalPath.__Internal* native) { return NativeRecords.New<global::OcaPort>(NativeRecords.Of<OcaSignalPathModel>(native).SourcePort); }
    internal static global::OcaPort* occ_blockmatrix_signalpath_SinkPort(OcaSignalPath.__Internal* native) { return NativeRecords.New<global::OcaPort>(NativeRecords.Of<OcaSignalPathModel>(native).SinkPort); }
    internal static bool occ_blockmatrix_signalpath_op_Equal(OcaSignalPath.__Internal* lhs, OcaSignalPath.__Internal* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void occ_blockmatrix_signalpath_GetObjectData(OcaSignalPath.__Internal* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }

    /// <summary>Destructs and frees the block.</summary>
    internal static void occ_blockmatrix_signalpath_dtor1(OcaSignalPath.__Internal* native) { NativeHeap.Delete(native); }
}

namespace Oca.Occ.DataTypes.BlockMatrix
{
    public sealed partial class OcaSignalPath
    {
        /// <summary>The native half; its model is an OcaSignalPathModel.</summary>
        public partial struct __Internal
        {
            internal IntPtr Model;
        }

        internal unsafe OcaSignalPath(__Internal* value)
        {
            // Takes the pointer as given, so from here on the wrapper refers to that block.
            m_native = value;
        }

        private unsafe OcaSignalPath(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Decodes both ports from the "byteStream" bytes; the cast throws if that entry is not
            // a byte array.
            m_native = (__Internal*)NativeHeap.New(NativeRecord.Decode<OcaSignalPathModel>((byte[])info.GetValue("byteStream", typeof(byte[]))));
        }
    }
}

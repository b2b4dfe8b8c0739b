/*
 * Backs the managed OcaOPath with a native block whose model pairs a host ID byte array with an
 * object number. The Native entries allocate raw blocks, build a block by copying one or from a
 * host ID and ONo, read each field, and destroy the record. The nested __SAFE_ class compares
 * blocks and appends a block's encoding to a writer.
 */
using System;

internal struct OcaOPath
{
    /// <summary>
    /// Handle to the OPathModel that the entries below reach through NativeRecords.Of.
    /// </summary>
    internal IntPtr Model;
}

/// <summary>Model of an OcaOPath: host ID bytes and object number (OCP.1: OcaBlob, uint32).</summary>
internal sealed class OPathModel : NativeRecord
{
    internal byte[] HostID = new byte[0];
    internal uint ONo;

    internal override void Io(Ocp1Io io)
    {
        // HostID is visited before ONo, which fixes their order in the encoded record.
        io.Blob(ref HostID);
        io.U32(ref ONo);
    }
}

internal static unsafe partial class Native
{
    /// <summary>
    /// Allocates a raw block of the requested size from NativeHeap, for the constructors below to
    /// fill.
    /// </summary>
    internal static void* new_OcaOPath__SAFE_(ulong size) { return NativeHeap.New(size); }
    internal static OcaOPath* OcaOPath___ctor__OcaOPath___SAFE_(OcaOPath* block, OcaOPath* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// The host ID array is stored as OcaNetworkHostID.Of returns it.
    /// </summary>
    internal static OcaOPath* OcaOPath___ctor__OcaNetworkHostID_OcaONo___SAFE_(OcaOPath* block, OcaNetworkHostID* hostID, uint oNo) { return NativeRecords.Make<OcaOPath>(block, new OPathModel { HostID = OcaNetworkHostID.Of(hostID), ONo = oNo }); }
    /// <summary>
    /// Wraps the stored host ID bytes in a new native OcaNetworkHostID block on each call.
    /// </summary>
    internal static OcaNetworkHostID* METH_GRP_OcaOPath_QRY_HostID_GET_OcaNetworkHostID__SAFE_(OcaOPath* value) { return NativeRecords.New<OcaNetworkHostID>(NativeRecords.Of<OPathModel>(value).HostID); }
    internal static uint METH_GRP_OcaOPath_QRY_ONo_GET_OcaONo__SAFE_(OcaOPath* value) { return NativeRecords.Of<OPathModel>(value).ONo; }
    /// <summary>
    /// Invalidating goes through NativeRecords.Destroy on the block.
    /// </summary>
    internal static void METH_GRP_OcaOPath_CMD_SetInvalid__SAFE_(OcaOPath* value) { NativeRecords.Destroy(value); }
}

internal static unsafe class Native_OcaOPath
{
    internal static class __SAFE_
    {
        internal static bool op_equalsEquals2(OcaOPath* lhs, OcaOPath* rhs) { return NativeRecords.Equal(lhs, rhs); }
        /// <summary>
        /// Appends the model's encoding, the host ID blob then the uint32 ONo, to the list behind
        /// writer.
        /// </summary>
        internal static void GetObjectData(OcaOPath* value, byte** destination, IOcaWriter* writer) { IOcaWriter.Of(writer).AddRange(NativeRecords.Of<OPathModel>(value).Encode()); }
    }
}

namespace Oca.Occ.DataTypes.Framework
{
    public sealed unsafe partial class OcaOPath
    {
        private OcaOPath(global::OcaOPath* value)
        {
            m_native = value;
        }

        ~OcaOPath()
        {
            Dispose(false);
        }
    }
}

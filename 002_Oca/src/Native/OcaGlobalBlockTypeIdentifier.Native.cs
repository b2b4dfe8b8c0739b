/*
 * Holds a global block type identifier as a three-byte authority plus a uint32 ID. It is exposed
 * through Native functions with long composite names and through the op_equalsEquals2 and
 * GetObjectData helpers. Blocks are allocated with the new_ function and filled by the copy or
 * field constructor. They are then read through the two getters and released by the SetInvalid
 * command, which calls NativeRecords.Destroy.
 */
using System;

internal struct OcaGlobalBlockTypeIdentifier
{
    internal IntPtr Model;
}

/// <summary>Model of an OcaGlobalBlockTypeIdentifier (OCP.1: the 3 authority bytes, then ID as uint32).</summary>
internal sealed class GlobalBlockTypeIdentifierModel : NativeRecord
{
    /// <summary>
    /// Fixed at three bytes because Io reads and writes exactly Authority[0] through Authority[2].
    /// </summary>
    internal byte[] Authority = new byte[3];
    internal uint ID;

    /// <summary>
    /// Seven bytes in all on the wire: the three authority bytes one at a time, then the four-byte
    /// ID.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        for (int i = 0; i < 3; i++)
        {
            io.U8(ref Authority[i]);
        }
        io.U32(ref ID);
    }
}

internal static unsafe partial class Native
{
    /// <summary>
    /// Returns raw storage of the requested size from NativeHeap. Construction happens separately
    /// through one of the two constructor functions below.
    /// </summary>
    internal static void* new_OcaGlobalBlockTypeIdentifier__SAFE_(ulong size) { return NativeHeap.New(size); }
    internal static OcaGlobalBlockTypeIdentifier* OcaGlobalBlockTypeIdentifier___ctor__OcaGlobalBlockTypeIdentifier___SAFE_(OcaGlobalBlockTypeIdentifier* block, OcaGlobalBlockTypeIdentifier* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// Clones the organization ID's byte array so the model keeps its own copy. Later writes to the
    /// source array do not reach this identifier.
    /// </summary>
    internal static OcaGlobalBlockTypeIdentifier* OcaGlobalBlockTypeIdentifier___ctor__OcaOrganizationID_OcaUint32___SAFE_(OcaGlobalBlockTypeIdentifier* block, OcaOrganizationID* authority, uint id) { return NativeRecords.Make<OcaGlobalBlockTypeIdentifier>(block, new GlobalBlockTypeIdentifierModel { Authority = (byte[])OcaOrganizationID.Of(authority).Clone(), ID = id }); }
    internal static OcaOrganizationID* METH_GRP_OcaGlobalBlockTypeIdentifier_QRY_Authority_GET_OcaOrganizationID__SAFE_(OcaGlobalBlockTypeIdentifier* value) { return NativeRecords.New<OcaOrganizationID>(NativeRecords.Of<GlobalBlockTypeIdentifierModel>(value).Authority); }
    internal static uint METH_GRP_OcaGlobalBlockTypeIdentifier_QRY_iD_GET_OcaUint32__SAFE_(OcaGlobalBlockTypeIdentifier* value) { return NativeRecords.Of<GlobalBlockTypeIdentifierModel>(value).ID; }
    /// <summary>
    /// The SetInvalid command hands the block to NativeRecords.Destroy; nothing else is reset here.
    /// </summary>
    internal static void METH_GRP_OcaGlobalBlockTypeIdentifier_CMD_SetInvalid__SAFE_(OcaGlobalBlockTypeIdentifier* value) { NativeRecords.Destroy(value); }
}

internal static unsafe class Native_OcaGlobalBlockTypeIdentifier
{
    internal static class __SAFE_
    {
        internal static bool op_equalsEquals2(OcaGlobalBlockTypeIdentifier* lhs, OcaGlobalBlockTypeIdentifier* rhs) { return NativeRecords.Equal(lhs, rhs); }
        /// <summary>
        /// Appends the bytes from the model's Encode straight onto the writer that IOcaWriter.Of
        /// wraps, rather than going through NativeRecords.Write.
        /// </summary>
        internal static void GetObjectData(OcaGlobalBlockTypeIdentifier* value, byte** destination, IOcaWriter* writer) { IOcaWriter.Of(writer).AddRange(NativeRecords.Of<GlobalBlockTypeIdentifierModel>(value).Encode()); }
    }
}

namespace Oca.Occ.DataTypes.BlockMatrix
{
    public sealed unsafe partial class OcaGlobalBlockTypeIdentifier
    {
        private OcaGlobalBlockTypeIdentifier(global::OcaGlobalBlockTypeIdentifier* value)
        {
            m_native = value;
        }

        ~OcaGlobalBlockTypeIdentifier()
        {
            Dispose(false);
        }
    }
}

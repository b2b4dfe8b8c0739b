/*
 * Models a block member as an object identification record followed by a container object number,
 * held in a NativeRecord that native blocks reach through a GCHandle. NativeMethods constructs,
 * copies, reads, compares and encodes these blocks through NativeRecords, and the managed wrapper
 * either takes over a block pointer or rebuilds one from a serialized "byteStream" entry.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.BlockMatrix.OcaBlockMember.</summary>
internal struct OcaBlockMember
{
    internal IntPtr Model;
}

/// <summary>OcaBlockMember: MemberObjectIdentification (OcaObjectIdentification), ContainerObjectNumber (ONo).</summary>
internal sealed class OcaBlockMemberModel : NativeRecord
{
    internal ObjectIdentificationModel MemberObjectIdentification = new ObjectIdentificationModel();
    internal uint ContainerObjectNumber;

    internal override void Io(Ocp1Io io)
    {
        // Io both encodes and decodes, so this order (identification, then the uint32 number) is
        // the wire layout in both directions.
        io.Rec(ref MemberObjectIdentification);
        io.U32(ref ContainerObjectNumber);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaBlockMember* ConstructBlockMember(OcaBlockMember* block, OcaBlockMember* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// The identification's model object is stored as is, not copied, so this member and that
    /// identification share it.
    /// </summary>
    internal static OcaBlockMember* ConstructBlockMember(OcaBlockMember* block, OcaObjectIdentification* memberObjectIdentification, uint containerObjectNumber) { return NativeRecords.Make<OcaBlockMember>(block, new OcaBlockMemberModel { MemberObjectIdentification = NativeRecords.Of<ObjectIdentificationModel>(memberObjectIdentification), ContainerObjectNumber = containerObjectNumber }); }
    internal static void DestroyBlockMember(OcaBlockMember* native) { NativeRecords.Destroy(native); }
    /// <summary>
    /// Hands out a new block over the same nested model; the caller's wrapper deletes it.
    /// </summary>
    internal static OcaObjectIdentification* GetBlockMemberMemberObjectIdentification(OcaBlockMember* native) { return NativeRecords.New<OcaObjectIdentification>(NativeRecords.Of<OcaBlockMemberModel>(native).MemberObjectIdentification); }
    internal static uint GetBlockMemberContainerObjectNumber(OcaBlockMember* native) { return NativeRecords.Of<OcaBlockMemberModel>(native).ContainerObjectNumber; }
    /// <summary>
    /// Equal when both models have the same type and identical encoded bytes.
    /// </summary>
    internal static bool BlockMemberEquals(OcaBlockMember* lhs, OcaBlockMember* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void WriteBlockMember(OcaBlockMember* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.BlockMatrix
{
    public sealed partial class OcaBlockMember
    {
        ~OcaBlockMember()
        {
            Dispose(false);
        }

        internal unsafe OcaBlockMember(global::OcaBlockMember* value)
        {
            m_native = value;
        }

        private unsafe OcaBlockMember(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaBlockMember, OcaBlockMemberModel>(info);
        }
    }
}

/*
 * Holds the native side of OcaLibVolType, a three-byte authority plus a 32-bit ID kept in
 * OcaLibVolTypeModel behind an IntPtr. Module1's short-named functions build, copy, read, compare,
 * write and destroy these records through NativeRecords.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Library.OcaLibVolType.</summary>
internal struct OcaLibVolType
{
    internal IntPtr Model;
}

/// <summary>OcaLibVolType: Authority (OcaOrganizationID, 3 bytes), ID (uint32).</summary>
internal sealed class OcaLibVolTypeModel : NativeRecord
{
    /// <summary>
    /// Io passes a fixed count of 3 to io.Bytes, matching this length.
    /// </summary>
    internal byte[] Authority = new byte[3];
    internal uint ID;

    internal override void Io(Ocp1Io io)
    {
        io.Bytes(ref Authority, 3);
        io.U32(ref ID);
    }
}

internal unsafe partial class Module1
{
    internal static OcaLibVolType* frn(OcaLibVolType* block, OcaLibVolType* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// The authority array is cloned, so later changes to the caller's OcaOrganizationID bytes do
    /// not reach the stored model.
    /// </summary>
    internal static OcaLibVolType* frn(OcaLibVolType* block, OcaOrganizationID* authority, uint id) { return NativeRecords.Make<OcaLibVolType>(block, new OcaLibVolTypeModel { Authority = (byte[])OcaOrganizationID.Of(authority).Clone(), ID = id }); }
    internal static void fro(OcaLibVolType* native) { NativeRecords.Destroy(native); }
    /// <summary>
    /// Boxes a clone of the stored bytes into NativeHeap.New and casts the result to
    /// OcaOrganizationID*; the clone keeps caller changes away from the model.
    /// </summary>
    internal static OcaOrganizationID* ftl(OcaLibVolType* native) { return (OcaOrganizationID*)NativeHeap.New((object)(byte[])NativeRecords.Of<OcaLibVolTypeModel>(native).Authority.Clone()); }
    internal static uint ftm(OcaLibVolType* native) { return NativeRecords.Of<OcaLibVolTypeModel>(native).ID; }
    internal static bool ftn(OcaLibVolType* lhs, OcaLibVolType* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void ftq(OcaLibVolType* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Library
{
    public sealed partial class OcaLibVolType
    {
        ~OcaLibVolType()
        {
            Dispose(false);
        }

        internal unsafe OcaLibVolType(global::OcaLibVolType* value)
        {
            m_native = value;
        }

        private unsafe OcaLibVolType(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaLibVolType, OcaLibVolTypeModel>(info);
        }
    }
}

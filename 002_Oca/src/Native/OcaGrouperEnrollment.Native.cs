/*
 * Models a grouper enrollment, which pairs a group index with a citizen index, both uint16. The
 * Module1 functions fqf to fql create, copy, read, compare, serialize and destroy enrollment
 * blocks through NativeRecords. The managed class adopts an existing block, rebuilds one from
 * serialization info, or finalizes through Dispose(false).
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Agent.OcaGrouperEnrollment.</summary>
internal struct OcaGrouperEnrollment
{
    internal IntPtr Model;
}

/// <summary>OcaGrouperEnrollment: GroupIndex, CitizenIndex (uint16).</summary>
internal sealed class OcaGrouperEnrollmentModel : NativeRecord
{
    /// <summary>
    /// Both indexes are unsigned 16-bit, so each ranges from 0 to 65535.
    /// </summary>
    internal ushort GroupIndex, CitizenIndex;

    /// <summary>
    /// Encodes four bytes: the group index first, then the citizen index.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.U16(ref GroupIndex);
        io.U16(ref CitizenIndex);
    }
}

internal unsafe partial class Module1
{
    internal static OcaGrouperEnrollment* fqf(OcaGrouperEnrollment* block, OcaGrouperEnrollment* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// Two overloads share the name fqf: the one above copies from a source block, and this one
    /// builds from the two indexes.
    /// </summary>
    internal static OcaGrouperEnrollment* fqf(OcaGrouperEnrollment* block, ushort groupIndex, ushort citizenIndex) { return NativeRecords.Make<OcaGrouperEnrollment>(block, new OcaGrouperEnrollmentModel { GroupIndex = groupIndex, CitizenIndex = citizenIndex }); }
    internal static void fqg(OcaGrouperEnrollment* native) { NativeRecords.Destroy(native); }
    internal static ushort fqh(OcaGrouperEnrollment* native) { return NativeRecords.Of<OcaGrouperEnrollmentModel>(native).GroupIndex; }
    internal static ushort fqi(OcaGrouperEnrollment* native) { return NativeRecords.Of<OcaGrouperEnrollmentModel>(native).CitizenIndex; }
    internal static bool fqj(OcaGrouperEnrollment* lhs, OcaGrouperEnrollment* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void fql(OcaGrouperEnrollment* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Agent
{
    public sealed partial class OcaGrouperEnrollment
    {
        ~OcaGrouperEnrollment()
        {
            Dispose(false);
        }

        internal unsafe OcaGrouperEnrollment(global::OcaGrouperEnrollment* value)
        {
            m_native = value;
        }

        /// <summary>
        /// Deserialization constructor in the ISerializable shape: NativeRecords.FromStream decodes
        /// an OcaGrouperEnrollmentModel from info.
        /// </summary>
        private unsafe OcaGrouperEnrollment(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaGrouperEnrollment, OcaGrouperEnrollmentModel>(info);
        }
    }
}

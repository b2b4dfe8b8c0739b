/*
 * Holds an OCA version as major, minor and build numbers plus a component, encoded as three uint32
 * values and a two-byte component. Module1 builds a native version either by copying another or
 * from its four parts, and reads each field back through V. All five comparison functions come
 * from one ordering, VersionModel.Compare. Writing appends the model's encoding straight onto the
 * writer's byte list.
 */
using System;

internal struct OcaVersion
{
    internal IntPtr Model;
}

/// <summary>Model of an OcaVersion (OCP.1: Major, Minor, Build as uint32, Component as uint16).</summary>
internal sealed class VersionModel : NativeRecord
{
    internal uint Major;
    internal uint Minor;
    internal uint Build;
    internal OcaComponent Component;

    internal override void Io(Ocp1Io io)
    {
        io.U32(ref Major);
        io.U32(ref Minor);
        io.U32(ref Build);
        // The component goes on the wire as two bytes, matching the ushort enum.
        io.Enum(ref Component, 2);
    }

    /// <summary>Orders by major, minor, build, then component.</summary>
    internal static int Compare(VersionModel l, VersionModel r)
    {
        // Each later field decides only when all earlier ones tie. For 1.2.0 against 1.10.0, minor
        // compares 2 with 10 as numbers, so 1.2.0 sorts first.
        int c = l.Major.CompareTo(r.Major);
        c = c != 0 ? c : l.Minor.CompareTo(r.Minor);
        c = c != 0 ? c : l.Build.CompareTo(r.Build);
        return c != 0 ? c : ((ushort)l.Component).CompareTo((ushort)r.Component);
    }
}

internal unsafe partial class Module1
{
    private static VersionModel V(OcaVersion* value) { return NativeRecords.Of<VersionModel>(value); }

    internal static OcaVersion* gjc(OcaVersion* block, OcaVersion* source) { return NativeRecords.Copy(block, source); }
    internal static OcaVersion* gjc(OcaVersion* block, uint major, uint minor, uint build, OcaComponent component) { return NativeRecords.Make<OcaVersion>(block, new VersionModel { Major = major, Minor = minor, Build = build, Component = component }); }
    internal static void gjd(OcaVersion* value) { NativeRecords.Destroy(value); }
    internal static uint gje(OcaVersion* value) { return V(value).Major; }
    internal static uint gjf(OcaVersion* value) { return V(value).Minor; }
    internal static uint gjg(OcaVersion* value) { return V(value).Build; }
    internal static Oca.Occ.DataTypes.Management.OcaComponent gjh(OcaVersion* value) { return (Oca.Occ.DataTypes.Management.OcaComponent)V(value).Component; }
    /// <summary>
    /// Equal only when all four fields match, since Compare returns zero only then.
    /// </summary>
    internal static bool gji(OcaVersion* lhs, OcaVersion* rhs) { return VersionModel.Compare(V(lhs), V(rhs)) == 0; }
    internal static bool gjj(OcaVersion* lhs, OcaVersion* rhs) { return VersionModel.Compare(V(lhs), V(rhs)) < 0; }
    internal static bool gjk(OcaVersion* lhs, OcaVersion* rhs) { return VersionModel.Compare(V(lhs), V(rhs)) <= 0; }
    internal static bool gjl(OcaVersion* lhs, OcaVersion* rhs) { return VersionModel.Compare(V(lhs), V(rhs)) > 0; }
    internal static bool gjm(OcaVersion* lhs, OcaVersion* rhs) { return VersionModel.Compare(V(lhs), V(rhs)) >= 0; }
    /// <summary>
    /// Appends the encoded version to the writer's byte list rather than going through the
    /// destination cursor.
    /// </summary>
    internal static void gjo(OcaVersion* value, byte** destination, IOcaWriter* writer) { IOcaWriter.Of(writer).AddRange(V(value).Encode()); }
}

namespace Oca.Occ.DataTypes.Framework
{
    public sealed unsafe partial class OcaVersion
    {
        private OcaVersion(global::OcaVersion* value)
        {
            m_native = value;
        }
    }
}

/*
 * Represents a grouper citizen as an index, an object path and an online flag, with
 * OcaGrouperCitizenModel defining how those three are encoded. The Module1 functions fpu to fqb
 * construct, read, compare, serialize and destroy citizen blocks via NativeRecords. The managed
 * OcaGrouperCitizen class wraps a block pointer or rebuilds one from serialization data, and
 * finalizes through Dispose(false).
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Agent.OcaGrouperCitizen.</summary>
internal struct OcaGrouperCitizen
{
    internal IntPtr Model;
}

/// <summary>OcaGrouperCitizen: Index (uint16), ObjectPath (OcaOPath), Online (boolean).</summary>
internal sealed class OcaGrouperCitizenModel : NativeRecord
{
    internal ushort Index;
    /// <summary>
    /// Starts as an empty OPathModel, so a citizen made without a path still holds a path record
    /// for io.Rec.
    /// </summary>
    internal OPathModel ObjectPath = new OPathModel();
    internal bool Online;

    /// <summary>
    /// Wire order is the index, then the nested path record, then the flag. Changing this order
    /// changes the encoding.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.U16(ref Index);
        io.Rec(ref ObjectPath);
        io.Bool(ref Online);
    }
}

internal unsafe partial class Module1
{
    internal static OcaGrouperCitizen* fpu(OcaGrouperCitizen* block, OcaGrouperCitizen* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// Field constructor: the path argument's model is fetched with NativeRecords.Of and stored in
    /// the new citizen model alongside the index and flag.
    /// </summary>
    internal static OcaGrouperCitizen* fpu(OcaGrouperCitizen* block, ushort index, OcaOPath* objectPath, bool online) { return NativeRecords.Make<OcaGrouperCitizen>(block, new OcaGrouperCitizenModel { Index = index, ObjectPath = NativeRecords.Of<OPathModel>(objectPath), Online = online }); }
    internal static void fpv(OcaGrouperCitizen* native) { NativeRecords.Destroy(native); }
    internal static ushort fpw(OcaGrouperCitizen* native) { return NativeRecords.Of<OcaGrouperCitizenModel>(native).Index; }
    /// <summary>
    /// Wraps the stored path model in a new OcaOPath block via NativeRecords.New, instead of
    /// returning a pointer into the citizen.
    /// </summary>
    internal static OcaOPath* fpx(OcaGrouperCitizen* native) { return NativeRecords.New<OcaOPath>(NativeRecords.Of<OcaGrouperCitizenModel>(native).ObjectPath); }
    internal static bool fpy(OcaGrouperCitizen* native) { return NativeRecords.Of<OcaGrouperCitizenModel>(native).Online; }
    internal static bool fpz(OcaGrouperCitizen* lhs, OcaGrouperCitizen* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void fqb(OcaGrouperCitizen* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Agent
{
    public sealed partial class OcaGrouperCitizen
    {
        ~OcaGrouperCitizen()
        {
            Dispose(false);
        }

        internal unsafe OcaGrouperCitizen(global::OcaGrouperCitizen* value)
        {
            m_native = value;
        }

        /// <summary>
        /// Deserialization constructor in the ISerializable shape: NativeRecords.FromStream decodes
        /// an OcaGrouperCitizenModel from info and yields the block.
        /// </summary>
        private unsafe OcaGrouperCitizen(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaGrouperCitizen, OcaGrouperCitizenModel>(info);
        }
    }
}

/*
 * Describes a grouper group by index, name and proxy object number, and encodes those through
 * OcaGrouperGroupModel. The Module1 functions fqn to fqu build, copy, read, compare, write and
 * destroy group blocks via NativeRecords, converting the name between OcaString blocks and managed
 * strings. The managed OcaGrouperGroup class rebuilds a block from serialization info and
 * finalizes through Dispose(false).
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Agent.OcaGrouperGroup.</summary>
internal struct OcaGrouperGroup
{
    internal IntPtr Model;
}

/// <summary>OcaGrouperGroup: Index (uint16), Name (OcaString), ProxyONo (uint32).</summary>
internal sealed class OcaGrouperGroupModel : NativeRecord
{
    internal ushort Index;
    /// <summary>
    /// Starts as an empty string rather than null, so a model made without a name still has a value
    /// for io.Str.
    /// </summary>
    internal string Name = string.Empty;
    internal uint ProxyONo;

    /// <summary>
    /// Wire order: the index, then the string, then the proxy object number.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.U16(ref Index);
        io.Str(ref Name);
        io.U32(ref ProxyONo);
    }
}

internal unsafe partial class Module1
{
    internal static OcaGrouperGroup* fqn(OcaGrouperGroup* block, OcaGrouperGroup* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// NativeRecords.Str turns the OcaString argument into a managed string before it is stored.
    /// </summary>
    internal static OcaGrouperGroup* fqn(OcaGrouperGroup* block, ushort index, OcaString* name, uint proxyONo) { return NativeRecords.Make<OcaGrouperGroup>(block, new OcaGrouperGroupModel { Index = index, Name = NativeRecords.Str(name), ProxyONo = proxyONo }); }
    internal static void fqo(OcaGrouperGroup* native) { NativeRecords.Destroy(native); }
    internal static ushort fqp(OcaGrouperGroup* native) { return NativeRecords.Of<OcaGrouperGroupModel>(native).Index; }
    /// <summary>
    /// Returns a new OcaString block made by NativeRecords.NewStr from the stored name.
    /// </summary>
    internal static OcaString* fqq(OcaGrouperGroup* native) { return NativeRecords.NewStr(NativeRecords.Of<OcaGrouperGroupModel>(native).Name); }
    internal static uint fqr(OcaGrouperGroup* native) { return NativeRecords.Of<OcaGrouperGroupModel>(native).ProxyONo; }
    internal static bool fqs(OcaGrouperGroup* lhs, OcaGrouperGroup* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void fqu(OcaGrouperGroup* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Agent
{
    unsafe public sealed partial class OcaGrouperGroup
    {
        private unsafe OcaGrouperGroup(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaGrouperGroup, OcaGrouperGroupModel>(info);
        }

        ~OcaGrouperGroup()
        {
            Dispose(false);
        }
    }
}

/*
 * Represents one RSTP port's state record: port number, link flag, priority, state, path cost,
 * role and loop-inconsistent flag. The model's Io method fixes the OCP.1 field order. Module1's
 * functions build, copy, destroy, encode and compare native records through NativeRecords, and
 * read each field back. The state and role readers turn the byte-based native enums into the
 * managed enums by numeric value.
 */
using System;

/// <summary>
/// Native handle type; Model points to the record.
/// </summary>
internal struct OmneoRstpPortStateInformationEx
{
    internal IntPtr Model;
}

/// <summary>The RSTP port state and role; same values as the managed enums.</summary>
internal enum OmneoRstpPortStateEx : byte
{
}

/// <summary>
/// Casts below convert it to the managed enum by numeric value.
/// </summary>
internal enum OmneoRstpPortRoleEx : byte
{
}

/// <summary>
/// Model of an OmneoRstpPortStateInformationEx (OCP.1: PortNumber uint8, LinkUp boolean, Priority uint16, PortState uint8,
/// PortPathCost uint32, PortRole uint8, LoopInconsistent boolean).
/// </summary>
internal sealed class OmneoRstpPortStateInformationExModel : NativeRecord
{
    internal byte PortNumber;
    internal bool LinkUp;
    internal ushort Priority;
    internal OmneoRstpPortStateEx PortState;
    internal uint PortPathCost;
    internal OmneoRstpPortRoleEx PortRole;
    internal bool LoopInconsistent;

    /// <summary>
    /// The call order here is the wire order; moving a call changes which bytes each field takes.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.U8(ref PortNumber);
        io.Bool(ref LinkUp);
        io.U16(ref Priority);
        io.Enum(ref PortState);
        io.U32(ref PortPathCost);
        io.Enum(ref PortRole);
        io.Bool(ref LoopInconsistent);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Resolves the model behind a native pointer for the field readers below.
    /// </summary>
    private static OmneoRstpPortStateInformationExModel Rstp(OmneoRstpPortStateInformationEx* value) { return NativeRecords.Of<OmneoRstpPortStateInformationExModel>(value); }

    /// <summary>
    /// This overload fills block from an existing record via NativeRecords.Copy.
    /// </summary>
    internal static OmneoRstpPortStateInformationEx* jku(OmneoRstpPortStateInformationEx* block, OmneoRstpPortStateInformationEx* source) { return NativeRecords.Copy(block, source); }

    /// <summary>
    /// This overload builds a new model from the seven field values and places it in block.
    /// </summary>
    internal static OmneoRstpPortStateInformationEx* jku(OmneoRstpPortStateInformationEx* block, byte portNumber, bool linkUp, ushort priority, OmneoRstpPortStateEx state, uint portPathCost,
                                                         OmneoRstpPortRoleEx role, bool loopInconsistent)
    {
        return NativeRecords.Make<OmneoRstpPortStateInformationEx>(block, new OmneoRstpPortStateInformationExModel
        {
            PortNumber = portNumber, LinkUp = linkUp, Priority = priority, PortState = state, PortPathCost = portPathCost, PortRole = role, LoopInconsistent = loopInconsistent
        });
    }

    /// <summary>
    /// Destroys the record in place; jkw encodes it through the caller's writer.
    /// </summary>
    internal static void jkv(OmneoRstpPortStateInformationEx* value) { NativeRecords.Destroy(value); }
    internal static void jkw(OmneoRstpPortStateInformationEx* value, byte** destination, IOcaWriter* writer) { NativeRecords.Write(value, destination, writer); }
    /// <summary>
    /// kqb to kqh each return one field, in the same order as Io.
    /// </summary>
    internal static byte kqb(OmneoRstpPortStateInformationEx* value) { return Rstp(value).PortNumber; }
    internal static bool kqc(OmneoRstpPortStateInformationEx* value) { return Rstp(value).LinkUp; }
    internal static ushort kqd(OmneoRstpPortStateInformationEx* value) { return Rstp(value).Priority; }
    /// <summary>
    /// The native byte enum is cast to the managed enum, keeping its number unchanged.
    /// </summary>
    internal static Ixdalin.Omneo.DataTypes.OmneoRstpPortStateEx kqe(OmneoRstpPortStateInformationEx* value) { return (Ixdalin.Omneo.DataTypes.OmneoRstpPortStateEx)Rstp(value).PortState; }
    internal static uint kqf(OmneoRstpPortStateInformationEx* value) { return Rstp(value).PortPathCost; }
    internal static Ixdalin.Omneo.DataTypes.OmneoRstpPortRoleEx kqg(OmneoRstpPortStateInformationEx* value) { return (Ixdalin.Omneo.DataTypes.OmneoRstpPortRoleEx)Rstp(value).PortRole; }
    internal static bool kqh(OmneoRstpPortStateInformationEx* value) { return Rstp(value).LoopInconsistent; }
    /// <summary>
    /// Equality is delegated to NativeRecords.Equal.
    /// </summary>
    internal static bool kqi(OmneoRstpPortStateInformationEx* lhs, OmneoRstpPortStateInformationEx* rhs) { return NativeRecords.Equal(lhs, rhs); }
}

namespace Ixdalin.Omneo.DataTypes
{
    public sealed partial class OmneoRstpPortStateInformationEx
    {
        private unsafe OmneoRstpPortStateInformationEx(global::OmneoRstpPortStateInformationEx* native) { m_native = native; }
    }
}

/*
 * Holds the OmneoArniTraffic data type: a native struct with a model handle, and a model of four
 * uint32 counters that does its own encoding through Io. It also holds the helpers that create,
 * copy, read, compare, delete and serialize the record by its native pointer.
 */
using System;

internal struct OmneoArniTraffic_
{
    internal IntPtr Model;
}

/// <summary>Model of an OmneoArniTraffic (OCP.1: RxTraffic, RxErrors, TxTraffic, TxErrors as uint32).</summary>
internal sealed class OmneoArniTrafficModel : NativeRecord
{
    /// <summary>
    /// The declaration order matches the Io order: RxTraffic, RxErrors, TxTraffic, TxErrors.
    /// </summary>
    internal uint RxTraffic;
    internal uint RxErrors;
    internal uint TxTraffic;
    internal uint TxErrors;

    /// <summary>
    /// The calls run in field order, so changing their order changes the byte order of the record.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.U32(ref RxTraffic);
        io.U32(ref RxErrors);
        io.U32(ref TxTraffic);
        io.U32(ref TxErrors);
    }
}

internal static unsafe partial class OccHelpers
{
    private static OmneoArniTrafficModel Traffic(OmneoArniTraffic_* native) { return NativeRecords.Of<OmneoArniTrafficModel>(native); }

    internal static OmneoArniTraffic_* OmneoArniTraffic_new(Oca.Occ.DataTypes.OcaUint32 rxTraffic, Oca.Occ.DataTypes.OcaUint32 rxErrors, Oca.Occ.DataTypes.OcaUint32 txTraffic, Oca.Occ.DataTypes.OcaUint32 txErrors)
    {
        // Unwraps each OcaUint32 to uint. For example, the inputs 100, 2, 80, 0 give a record
        // whose four getters return 100, 2, 80 and 0.
        return NativeRecords.New<OmneoArniTraffic_>(new OmneoArniTrafficModel { RxTraffic = (uint)rxTraffic, RxErrors = (uint)rxErrors, TxTraffic = (uint)txTraffic, TxErrors = (uint)txErrors });
    }

    /// <summary>
    /// Builds a new native record from the model that source holds.
    /// </summary>
    internal static OmneoArniTraffic_* OmneoArniTraffic_copy(OmneoArniTraffic_* source) { return NativeRecords.New<OmneoArniTraffic_>(NativeHeap.Get(source)); }
    /// <summary>
    /// Each getter finds the model by the native pointer and wraps the stored uint back into
    /// OcaUint32.
    /// </summary>
    internal static Oca.Occ.DataTypes.OcaUint32 OmneoArniTraffic_get_RxTraffic(OmneoArniTraffic_* native) { return (Oca.Occ.DataTypes.OcaUint32)Traffic(native).RxTraffic; }
    internal static Oca.Occ.DataTypes.OcaUint32 OmneoArniTraffic_get_RxErrors(OmneoArniTraffic_* native) { return (Oca.Occ.DataTypes.OcaUint32)Traffic(native).RxErrors; }
    internal static Oca.Occ.DataTypes.OcaUint32 OmneoArniTraffic_get_TxTraffic(OmneoArniTraffic_* native) { return (Oca.Occ.DataTypes.OcaUint32)Traffic(native).TxTraffic; }
    internal static Oca.Occ.DataTypes.OcaUint32 OmneoArniTraffic_get_TxErrors(OmneoArniTraffic_* native) { return (Oca.Occ.DataTypes.OcaUint32)Traffic(native).TxErrors; }
    internal static void OmneoArniTraffic_delete(OmneoArniTraffic_* native) { NativeHeap.Delete(native); }
    internal static bool OmneoArniTraffic_equals(OmneoArniTraffic_* lhs, OmneoArniTraffic_* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void OmneoArniTraffic_GetObjectData(OmneoArniTraffic_* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Ixdalin.Omneo.DataTypes
{
    public sealed partial class OmneoArniTraffic
    {
        /// <summary>
        /// Wraps an existing native record and keeps its pointer.
        /// </summary>
        private unsafe OmneoArniTraffic(OmneoArniTraffic_* native) { m_native = native; }
    }
}

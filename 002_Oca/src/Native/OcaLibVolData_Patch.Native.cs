/*
 * Stores a library patch as a list of parameter set assignments and hands it out as a read-only
 * managed collection. Unlike most records here, the OcaLibVolData_Patch struct carries its own
 * methods, which pin the struct to get a pointer and resolve its model through NativeRecords. fsj
 * wraps the assignment array in OcaLibParamSetAssignmentList, whose ConvertNativeToManaged turns
 * each model into a managed assignment. Allocation, copying, comparison and freeing live in
 * __OcaLibVolData_PatchHelper, where fnew hands back storage inside a SafeDeleteHandle.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Oca.Occ.DataTypes.Helpers;

/// <summary>Native half of Oca.Occ.DataTypes.Library.OcaLibVolData_Patch.</summary>
internal struct OcaLibVolData_Patch
{
    internal IntPtr Model;

    /// <summary>
    /// Pins this struct to take its address, then asks NativeRecords.Of for the model it refers to.
    /// Each access looks the model up again.
    /// </summary>
    private OcaLibVolData_PatchModel M
    {
        get { unsafe { fixed (OcaLibVolData_Patch* p = &this) { return NativeRecords.Of<OcaLibVolData_PatchModel>(p); } } }
    }

    /// <summary>
    /// The list wrapper holds the model's own array reference, not a copy.
    /// </summary>
    internal OcaLibParamSetAssignmentList fsj() { return new OcaLibParamSetAssignmentList(M.Assignments); }

    /// <summary>
    /// Pins this struct and passes its address to NativeRecords.Destroy. Freeing the storage is
    /// left to the helper's delete.
    /// </summary>
    internal void fsi()
    {
        unsafe { fixed (OcaLibVolData_Patch* p = &this) { NativeRecords.Destroy(p); } }
    }

    internal unsafe void fsm(byte** destination, IOcaWriter* writer)
    {
        fixed (OcaLibVolData_Patch* p = &this) { NativeRecords.Write(p, destination, writer); }
    }
}

/// <summary>A native list of OcaLibParamSetAssignment values.</summary>
internal struct OcaLibParamSetAssignmentList
{
    private readonly OcaLibParamSetAssignmentModel[] m_items;

    internal OcaLibParamSetAssignmentList(OcaLibParamSetAssignmentModel[] items)
    {
        m_items = items;
    }

    /// <summary>
    /// Each assignment model becomes a native block through NativeRecords.New and then a managed
    /// OcaLibParamSetAssignment by explicit conversion. Order follows the array, and an empty array
    /// yields an empty read-only collection.
    /// </summary>
    internal unsafe ReadOnlyCollection<Oca.Occ.DataTypes.Library.OcaLibParamSetAssignment> ConvertNativeToManaged()
    {
        return m_items.Select(m => (Oca.Occ.DataTypes.Library.OcaLibParamSetAssignment)NativeRecords.New<OcaLibParamSetAssignment>(m)).ToList().AsReadOnly();
    }
}

/// <summary>OcaLibVolData_Patch: Assignments (list of OcaLibParamSetAssignment).</summary>
internal sealed class OcaLibVolData_PatchModel : NativeRecord
{
    internal OcaLibParamSetAssignmentModel[] Assignments = new OcaLibParamSetAssignmentModel[0];

    internal override void Io(Ocp1Io io)
    {
        // io.List encodes the list, reading or writing each element in place as a nested record.
        io.List(ref Assignments, (o, a, i) => o.Rec(ref a[i]));
    }
}

/// <summary>Allocation and construction of OcaLibVolData_Patch blocks.</summary>
internal static unsafe class __OcaLibVolData_PatchHelper
{
    /// <summary>
    /// Reserves sizeof(OcaLibVolData_Patch) bytes from NativeHeap and returns them inside a
    /// SafeDeleteHandle, ready for fsh to fill.
    /// </summary>
    internal static SafeDeleteHandle<OcaLibVolData_Patch> fnew() { return new SafeDeleteHandle<OcaLibVolData_Patch>((OcaLibVolData_Patch*)NativeHeap.New((ulong)sizeof(OcaLibVolData_Patch))); }
    internal static OcaLibVolData_Patch* fsh(SafeDeleteHandle<OcaLibVolData_Patch> block, OcaLibVolData_Patch* source) { return NativeRecords.Copy(block.Block, source); }
    internal static bool fsk(OcaLibVolData_Patch* lhs, OcaLibVolData_Patch* rhs) { return NativeRecords.Equal(lhs, rhs); }
    /// <summary>
    /// Only returns the storage to NativeHeap; the struct's fsi is what runs NativeRecords.Destroy
    /// on the record.
    /// </summary>
    internal static void delete(OcaLibVolData_Patch* native) { NativeHeap.Delete(native); }
}

namespace Oca.Occ.DataTypes.Library
{
    public sealed partial class OcaLibVolData_Patch
    {
        ~OcaLibVolData_Patch()
        {
            Dispose(false);
        }

        private unsafe OcaLibVolData_Patch(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaLibVolData_Patch, OcaLibVolData_PatchModel>(info);
        }
    }
}

/*
 * Holds OcaManagerDescriptor's object number, name, class ID and class version in
 * OcaManagerDescriptorModel behind an IntPtr. Here the struct itself carries the readers plus the
 * destroy and write members, and each of them reaches the model through the private M property.
 * The helper class first allocates a block wrapped in a SafeDeleteHandle. One of the fts overloads
 * then fills that block, and delete returns a block to NativeHeap.
 */
using System;
using Oca.Occ.DataTypes.Helpers;

/// <summary>Native half of Oca.Occ.DataTypes.Management.OcaManagerDescriptor.</summary>
internal struct OcaManagerDescriptor
{
    internal IntPtr Model;

    private OcaManagerDescriptorModel M
    {
        // Pins this struct so that a stable pointer to it can be passed to NativeRecords.Of; a
        // struct may sit in movable memory, and its address is only valid while fixed.
        get { unsafe { fixed (OcaManagerDescriptor* p = &this) { return NativeRecords.Of<OcaManagerDescriptorModel>(p); } } }
    }

    internal uint ftu() { return M.ObjectNumber; }
    internal unsafe OcaString* ftv() { return NativeRecords.NewStr(M.Name); }
    /// <summary>
    /// The ushort array is cloned before OcaClassID.New, so the caller cannot alter the stored
    /// class ID.
    /// </summary>
    internal unsafe OcaClassID* ftw() { return OcaClassID.New((ushort[])M.ClassID.Clone()); }
    internal ushort ftx() { return M.ClassVersion; }

    internal void ftt()
    {
        unsafe { fixed (OcaManagerDescriptor* p = &this) { NativeRecords.Destroy(p); } }
    }

    internal unsafe void fua(byte** destination, IOcaWriter* writer)
    {
        fixed (OcaManagerDescriptor* p = &this) { NativeRecords.Write(p, destination, writer); }
    }
}

/// <summary>OcaManagerDescriptor: ObjectNumber (ONo), Name (OcaString), ClassID (OcaClassID), ClassVersion (uint16).</summary>
internal sealed class OcaManagerDescriptorModel : NativeRecord
{
    internal uint ObjectNumber;
    internal string Name = string.Empty;
    internal ushort[] ClassID = new ushort[0];
    internal ushort ClassVersion;

    internal override void Io(Ocp1Io io)
    {
        io.U32(ref ObjectNumber);
        io.Str(ref Name);
        // io.List passes each element to the lambda by array and index, and every element goes
        // through U16.
        io.List(ref ClassID, (o, a, i) => o.U16(ref a[i]));
        io.U16(ref ClassVersion);
    }
}

/// <summary>Allocation and construction of OcaManagerDescriptor blocks.</summary>
internal static unsafe class __OcaManagerDescriptorHelper
{
    /// <summary>
    /// Reserves sizeof(OcaManagerDescriptor) bytes, which is the size of its single IntPtr, and
    /// wraps them in a SafeDeleteHandle for the fts overloads.
    /// </summary>
    internal static SafeDeleteHandle<OcaManagerDescriptor> fnew() { return new SafeDeleteHandle<OcaManagerDescriptor>((OcaManagerDescriptor*)NativeHeap.New((ulong)sizeof(OcaManagerDescriptor))); }
    internal static OcaManagerDescriptor* fts(SafeDeleteHandle<OcaManagerDescriptor> block, OcaManagerDescriptor* source) { return NativeRecords.Copy(block.Block, source); }

    internal static OcaManagerDescriptor* fts(SafeDeleteHandle<OcaManagerDescriptor> block, uint objectNumber, OcaString* name, OcaClassID* classID, ushort classVersion)
    {
        return NativeRecords.Make<OcaManagerDescriptor>(block.Block, new OcaManagerDescriptorModel { ObjectNumber = objectNumber, Name = NativeRecords.Str(name), ClassID = (ushort[])OcaClassID.Of(classID).Clone(), ClassVersion = classVersion });
    }

    internal static bool fty(OcaManagerDescriptor* lhs, OcaManagerDescriptor* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void delete(OcaManagerDescriptor* native) { NativeHeap.Delete(native); }
}

namespace Oca.Occ.DataTypes.Management
{
    public sealed partial class OcaManagerDescriptor
    {
        ~OcaManagerDescriptor()
        {
            Dispose(false);
        }

        private unsafe OcaManagerDescriptor(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaManagerDescriptor, OcaManagerDescriptorModel>(info);
        }
    }
}

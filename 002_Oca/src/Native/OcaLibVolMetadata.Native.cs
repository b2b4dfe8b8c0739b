/*
 * Backs the public OcaLibVolMetadata class with a struct whose only field is a handle to an
 * OcaLibVolMetadataModel, which holds the name, volume type, access mode, version, creator and
 * update time. The _Module functions are the flat entry points. The two OcaLibVolMetadata
 * overloads fill a caller-supplied block, the get_ functions each read one field, and the op_Call
 * overloads compare two records or write one through an IOcaWriter. NativeRecords and NativeHeap
 * do the underlying work, and the model's Io method sets the field order.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Library.OcaLibVolMetadata.</summary>
internal struct OcaLibVolMetadata
{
    /// <summary>
    /// Handle to the model object; the struct holds no field values itself, so copying the struct
    /// copies only this handle.
    /// </summary>
    internal IntPtr Model;
}

/// <summary>OcaLibVolMetadata: Name, VolType, Access (uint8 enum), Version (uint32), Creator, UpDate (OcaTimePTP).</summary>
internal sealed class OcaLibVolMetadataModel : NativeRecord
{
    internal string Name = string.Empty;
    internal OcaLibVolTypeModel VolType = new OcaLibVolTypeModel();
    internal OcaLibAccess Access;
    internal uint Version;
    internal string Creator = string.Empty;
    internal OcaTimePTPModel Update = new OcaTimePTPModel();

    internal override void Io(Ocp1Io io)
    {
        // Each call takes its field by ref, in the order given in the class summary; moving a line
        // changes the encoded layout.
        io.Str(ref Name);
        io.Rec(ref VolType);
        io.Enum(ref Access);
        io.U32(ref Version);
        io.Str(ref Creator);
        io.Rec(ref Update);
    }
}

internal static unsafe partial class OcaLibVolMetadata_Module
{
    internal static void* operator_new(ulong size) { return NativeHeap.New(size); }
    /// <summary>
    /// The size argument is accepted but not passed on, because NativeHeap.Delete receives only the
    /// block.
    /// </summary>
    internal static void operator_delete(void* block, ulong size) { NativeHeap.Delete(block); }
    internal static void Destroy(global::OcaLibVolMetadata* native) { NativeRecords.Destroy(native); }
    internal static OcaLibVolMetadata* OcaLibVolMetadata(OcaLibVolMetadata* block, OcaLibVolMetadata* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// String arguments become managed strings and nested records become their models; the filled
    /// model then goes to NativeRecords.Make together with the caller's block.
    /// </summary>
    internal static OcaLibVolMetadata* OcaLibVolMetadata(OcaLibVolMetadata* block, OcaString* name, OcaLibVolType* volType, OcaLibAccess access, uint version, OcaString* creator, OcaTimePTP* update) { return NativeRecords.Make<OcaLibVolMetadata>(block, new OcaLibVolMetadataModel { Name = NativeRecords.Str(name), VolType = NativeRecords.Of<OcaLibVolTypeModel>(volType), Access = access, Version = version, Creator = NativeRecords.Str(creator), Update = NativeRecords.Of<OcaTimePTPModel>(update) }); }
    internal static OcaString* get_Name(OcaLibVolMetadata* native) { return NativeRecords.NewStr(NativeRecords.Of<OcaLibVolMetadataModel>(native).Name); }
    internal static OcaLibVolType* get_VolType(OcaLibVolMetadata* native) { return NativeRecords.New<OcaLibVolType>(NativeRecords.Of<OcaLibVolMetadataModel>(native).VolType); }
    /// <summary>
    /// The stored internal enum is cast straight to the public OcaLibAccess, so its numeric value
    /// passes through unchanged: a stored 1 comes out as 1.
    /// </summary>
    internal static Oca.Occ.DataTypes.Library.OcaLibAccess get_Access(OcaLibVolMetadata* native) { return (Oca.Occ.DataTypes.Library.OcaLibAccess)NativeRecords.Of<OcaLibVolMetadataModel>(native).Access; }
    internal static uint get_Version(OcaLibVolMetadata* native) { return NativeRecords.Of<OcaLibVolMetadataModel>(native).Version; }
    internal static OcaString* get_Creator(OcaLibVolMetadata* native) { return NativeRecords.NewStr(NativeRecords.Of<OcaLibVolMetadataModel>(native).Creator); }
    internal static OcaTimePTP* get_Update(OcaLibVolMetadata* native) { return NativeRecords.New<OcaTimePTP>(NativeRecords.Of<OcaLibVolMetadataModel>(native).Update); }
    internal static bool op_Call(OcaLibVolMetadata* lhs, OcaLibVolMetadata* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void op_Call(OcaLibVolMetadata* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Library
{
    public sealed partial class OcaLibVolMetadata
    {
        /// <summary>
        /// Stores the given pointer as is, so this object refers to that same native block rather
        /// than to a copy.
        /// </summary>
        internal unsafe OcaLibVolMetadata(global::OcaLibVolMetadata* value)
        {
            m_native = value;
        }

        private unsafe OcaLibVolMetadata(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaLibVolMetadata, OcaLibVolMetadataModel>(info);
        }
    }
}

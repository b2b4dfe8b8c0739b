/*
 * Wraps a library program as a single blob of program bytes. The OcaLibVolData_Program struct pins
 * itself to reach its model, then returns the content as a new OcaBlob, destroys the record or
 * writes it out. __OcaLibVolData_ProgramHelper allocates blocks in a SafeDeleteHandle, fills them
 * by copy or from a blob, compares them and frees the storage. The managed class rebuilds a block
 * from serialization info and finalizes through Dispose(false).
 */
using System;
using Oca.Occ.DataTypes.Helpers;

/// <summary>Native half of Oca.Occ.DataTypes.Library.OcaLibVolData_Program.</summary>
internal struct OcaLibVolData_Program
{
    internal IntPtr Model;

    /// <summary>
    /// Pins this struct, resolves its model, and hands back a new OcaBlob made from ProgramContent
    /// by NativeRecords.NewBlob.
    /// </summary>
    internal unsafe OcaBlob* fsq()
    {
        fixed (OcaLibVolData_Program* p = &this) { return NativeRecords.NewBlob(NativeRecords.Of<OcaLibVolData_ProgramModel>(p).ProgramContent); }
    }

    /// <summary>
    /// Runs NativeRecords.Destroy on this record; the memory itself goes back through the helper's
    /// delete.
    /// </summary>
    internal void fsp()
    {
        unsafe { fixed (OcaLibVolData_Program* p = &this) { NativeRecords.Destroy(p); } }
    }

    internal unsafe void fst(byte** destination, IOcaWriter* writer)
    {
        fixed (OcaLibVolData_Program* p = &this) { NativeRecords.Write(p, destination, writer); }
    }
}

/// <summary>OcaLibVolData_Program: ProgramContent (blob).</summary>
internal sealed class OcaLibVolData_ProgramModel : NativeRecord
{
    /// <summary>
    /// An empty array by default, so io.Blob has bytes to encode even for a model built without
    /// content.
    /// </summary>
    internal byte[] ProgramContent = new byte[0];

    internal override void Io(Ocp1Io io)
    {
        io.Blob(ref ProgramContent);
    }
}

/// <summary>Allocation and construction of OcaLibVolData_Program blocks.</summary>
internal static unsafe class __OcaLibVolData_ProgramHelper
{
    /// <summary>
    /// Storage only: sizeof(OcaLibVolData_Program) bytes from NativeHeap, wrapped in a
    /// SafeDeleteHandle for one of the fso overloads to fill.
    /// </summary>
    internal static SafeDeleteHandle<OcaLibVolData_Program> fnew() { return new SafeDeleteHandle<OcaLibVolData_Program>((OcaLibVolData_Program*)NativeHeap.New((ulong)sizeof(OcaLibVolData_Program))); }
    internal static OcaLibVolData_Program* fso(SafeDeleteHandle<OcaLibVolData_Program> block, OcaLibVolData_Program* source) { return NativeRecords.Copy(block.Block, source); }
    /// <summary>
    /// Converts the OcaBlob argument into a byte array with NativeRecords.Blob and builds the model
    /// in the handle's block.
    /// </summary>
    internal static OcaLibVolData_Program* fso(SafeDeleteHandle<OcaLibVolData_Program> block, OcaBlob* programContent) { return NativeRecords.Make<OcaLibVolData_Program>(block.Block, new OcaLibVolData_ProgramModel { ProgramContent = NativeRecords.Blob(programContent) }); }
    internal static bool fsr(OcaLibVolData_Program* lhs, OcaLibVolData_Program* rhs) { return NativeRecords.Equal(lhs, rhs); }
    /// <summary>
    /// Returns the block's memory to NativeHeap; call the struct's fsp first to destroy the record.
    /// </summary>
    internal static void delete(OcaLibVolData_Program* native) { NativeHeap.Delete(native); }
}

namespace Oca.Occ.DataTypes.Library
{
    public sealed partial class OcaLibVolData_Program
    {
        ~OcaLibVolData_Program()
        {
            Dispose(false);
        }

        private unsafe OcaLibVolData_Program(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaLibVolData_Program, OcaLibVolData_ProgramModel>(info);
        }
    }
}

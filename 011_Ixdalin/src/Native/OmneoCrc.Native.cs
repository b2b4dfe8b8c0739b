/*
 * Backs the CRC data type with a native block pointing at a one-field model, routes native new and
 * delete to NativeHeap, and provides copy, build, destroy, read, compare and write entry points
 * over the shared record helpers.
 */
using System;

internal struct OmneoCrc
{
    internal IntPtr Model;
}

/// <summary>Model of an OmneoCrc (OCP.1: the CRC as uint32).</summary>
internal sealed class OmneoCrcModel : NativeRecord
{
    internal uint Crc;

    internal override void Io(Ocp1Io io) { io.U32(ref Crc); }
}

internal static unsafe partial class NativeModule
{
    internal static void* OperatorNew(ulong size) { return NativeHeap.New(size); }
    internal static void OperatorDelete(void* block, ulong size) { NativeHeap.Delete(block); }
}

namespace Omneo.DataTypes
{
    internal static unsafe class OmneoCrc
    {
        internal static global::OmneoCrc* ctor(global::OmneoCrc* block, global::OmneoCrc* source) { return NativeRecords.Copy(block, source); }
        /// <summary>
        /// Unlike the copying overload, this builds a fresh model around the given CRC value.
        /// </summary>
        internal static global::OmneoCrc* ctor(global::OmneoCrc* block, uint crc) { return NativeRecords.Make<global::OmneoCrc>(block, new OmneoCrcModel { Crc = crc }); }
        internal static void dtor(global::OmneoCrc* value) { NativeRecords.Destroy(value); }
        /// <summary>
        /// The value comes from the attached model, not from the block itself, which holds only the
        /// model pointer.
        /// </summary>
        internal static uint getCrc(global::OmneoCrc* value) { return NativeRecords.Of<OmneoCrcModel>(value).Crc; }
        internal static bool equals(global::OmneoCrc* lhs, global::OmneoCrc* rhs) { return NativeRecords.Equal(lhs, rhs); }
        internal static void inject(global::OmneoCrc* value, byte** destination, IOcaWriter* writer) { NativeRecords.Write(value, destination, writer); }
    }
}

namespace Ixdalin.Omneo.DataTypes
{
    public sealed unsafe partial class OmneoCrc
    {
        private OmneoCrc(global::OmneoCrc* value)
        {
            m_native = value;
        }
    }
}

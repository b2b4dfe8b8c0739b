/*
 * Holds a prototype port ID as a model of the same byte-based OcaPortMode and a uint16 index that
 * OcaPortID uses, attached to a native block. The __Internal functions create, copy, free, read,
 * compare for equality and write these blocks. Unlike OcaPortID, no ordering is defined here. The
 * mode getter returns the internal enum as it is stored.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.BlockMatrix.OcaProtoPortID.</summary>
internal partial struct OcaProtoPortID
{
    internal IntPtr Model;
}

/// <summary>OcaProtoPortID: Mode (uint8 enum), Index (uint16).</summary>
internal sealed class OcaProtoPortIDModel : NativeRecord
{
    /// <summary>
    /// This is the same internal enum OcaPortID uses, so a mode value has the same byte form in
    /// both types.
    /// </summary>
    internal OcaPortMode Mode;
    internal ushort Index;

    internal override void Io(Ocp1Io io)
    {
        // Mode comes before Index on the wire.
        io.Enum(ref Mode);
        io.U16(ref Index);
    }
}

internal partial struct OcaProtoPortID
{
    internal static unsafe partial class __Internal
    {
        internal static OcaProtoPortID* CreateCopy(OcaProtoPortID* block, OcaProtoPortID* source) { return NativeRecords.Copy(block, source); }
        internal static OcaProtoPortID* Create(OcaProtoPortID* block, OcaPortMode mode, ushort index) { return NativeRecords.Make<OcaProtoPortID>(block, new OcaProtoPortIDModel { Mode = mode, Index = index }); }
        internal static void __nativeFinalizer(OcaProtoPortID* native) { NativeHeap.Delete(native); }
        /// <summary>
        /// Unlike the OcaPortID getter, this one returns the internal enum without converting it to
        /// a public one.
        /// </summary>
        internal static OcaPortMode GetMode(OcaProtoPortID* native) { return NativeRecords.Of<OcaProtoPortIDModel>(native).Mode; }
        internal static ushort GetIndex(OcaProtoPortID* native) { return NativeRecords.Of<OcaProtoPortIDModel>(native).Index; }
        internal static bool op_Equal(OcaProtoPortID* lhs, OcaProtoPortID* rhs) { return NativeRecords.Equal(lhs, rhs); }
        internal static void GetObjectData(OcaProtoPortID* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
    }
}

namespace Oca.Occ.DataTypes.BlockMatrix
{
    public sealed partial class OcaProtoPortID
    {
        ~OcaProtoPortID()
        {
            Dispose(false);
        }

        /// <summary>
        /// Takes ownership of the given block without copying it.
        /// </summary>
        internal unsafe OcaProtoPortID(global::OcaProtoPortID* value)
        {
            m_native = value;
        }

        private unsafe OcaProtoPortID(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Rebuilds the block and its model from the serialized state.
            m_native = NativeRecords.FromStream<global::OcaProtoPortID, OcaProtoPortIDModel>(info);
        }
    }
}

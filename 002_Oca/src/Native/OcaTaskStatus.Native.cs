/*
 * Backs the managed OcaTaskStatus with a native block whose model holds a byte-sized task state
 * and a parameter blob. In Module1, the two gih overloads build blocks, by copy or from a state
 * and a native blob. gii destroys a block, gij and gik read the state and the blob back, gil
 * compares and gin writes. The managed class keeps the block in m_native and restores it from
 * "byteStream" through NativeRecords.FromStream.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Task.OcaTaskStatus.</summary>
internal struct OcaTaskStatus
{
    internal IntPtr Model;
}

/// <summary>
/// Declared byte-sized with no members, so states are carried as raw byte values, and gij converts
/// them to the public OcaTaskState.
/// </summary>
internal enum OcaTaskState : byte
{
}

/// <summary>OcaTaskStatus: State (uint8 enum), Parameter (blob).</summary>
internal sealed class OcaTaskStatusModel : NativeRecord
{
    internal OcaTaskState State;
    /// <summary>
    /// Starts empty, so the field is never null before a value is set.
    /// </summary>
    internal byte[] Parameter = new byte[0];

    internal override void Io(Ocp1Io io)
    {
        // State first and then the blob; this order is the encoded layout, so swapping the calls
        // changes every encoded OcaTaskStatus.
        io.Enum(ref State);
        io.Blob(ref Parameter);
    }
}

internal unsafe partial class Module1
{
    internal static OcaTaskStatus* gih(OcaTaskStatus* block, OcaTaskStatus* source) { return NativeRecords.Copy(block, source); }
    internal static OcaTaskStatus* gih(OcaTaskStatus* block, OcaTaskState state, OcaBlob* parameter) { return NativeRecords.Make<OcaTaskStatus>(block, new OcaTaskStatusModel { State = state, Parameter = NativeRecords.Blob(parameter) }); }
    internal static void gii(OcaTaskStatus* native) { NativeRecords.Destroy(native); }
    /// <summary>
    /// The cast keeps the numeric value as it is, without checking it against the members of the
    /// public enum.
    /// </summary>
    internal static Oca.Occ.DataTypes.Task.OcaTaskState gij(OcaTaskStatus* native) { return (Oca.Occ.DataTypes.Task.OcaTaskState)NativeRecords.Of<OcaTaskStatusModel>(native).State; }
    /// <summary>
    /// Each call makes a new OcaBlob block from the stored bytes.
    /// </summary>
    internal static OcaBlob* gik(OcaTaskStatus* native) { return NativeRecords.NewBlob(NativeRecords.Of<OcaTaskStatusModel>(native).Parameter); }
    internal static bool gil(OcaTaskStatus* lhs, OcaTaskStatus* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void gin(OcaTaskStatus* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Task
{
    public sealed partial class OcaTaskStatus
    {
        internal unsafe OcaTaskStatus(global::OcaTaskStatus* value)
        {
            m_native = value;
        }

        private unsafe OcaTaskStatus(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaTaskStatus, OcaTaskStatusModel>(info);
        }
    }
}

/*
 * Backs the managed OcaNetworkStatistics with a native block whose model holds two unsigned 32-bit
 * packet error counts, transmit then receive. NativeMethods builds a block by copying one or from
 * the two counts, reads each count, compares blocks, destroys one, and writes one to a writer. The
 * managed class adopts a given pointer or rebuilds one from serialized data.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Network.OcaNetworkStatistics.</summary>
internal struct OcaNetworkStatistics
{
    internal IntPtr Model;
}

/// <summary>OcaNetworkStatistics: TxPacketErrors, RxPacketErrors (uint32).</summary>
internal sealed class OcaNetworkStatisticsModel : NativeRecord
{
    /// <summary>
    /// Unsigned 32-bit, so each count ranges from 0 to 4294967295.
    /// </summary>
    internal uint TxPacketErrors;
    internal uint RxPacketErrors;

    internal override void Io(Ocp1Io io)
    {
        // Transmit is visited before receive, which fixes their order in the encoded record.
        io.U32(ref TxPacketErrors);
        io.U32(ref RxPacketErrors);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaNetworkStatistics* Construct(OcaNetworkStatistics* block, OcaNetworkStatistics* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// The parameters follow the field order, so Construct(block, 2, 0) gives TxPacketErrors 2 and
    /// RxPacketErrors 0.
    /// </summary>
    internal static OcaNetworkStatistics* Construct(OcaNetworkStatistics* block, uint txPacketErrors, uint rxPacketErrors) { return NativeRecords.Make<OcaNetworkStatistics>(block, new OcaNetworkStatisticsModel { TxPacketErrors = txPacketErrors, RxPacketErrors = rxPacketErrors }); }
    internal static void Destruct(OcaNetworkStatistics* native) { NativeRecords.Destroy(native); }
    internal static uint GetTxPacketErrors(OcaNetworkStatistics* native) { return NativeRecords.Of<OcaNetworkStatisticsModel>(native).TxPacketErrors; }
    internal static uint GetRxPacketErrors(OcaNetworkStatistics* native) { return NativeRecords.Of<OcaNetworkStatisticsModel>(native).RxPacketErrors; }
    internal static bool AreEqual(OcaNetworkStatistics* lhs, OcaNetworkStatistics* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void Serialize(OcaNetworkStatistics* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Network
{
    public sealed partial class OcaNetworkStatistics
    {
        ~OcaNetworkStatistics()
        {
            // Finalizer path, with false marking a call from the finalizer.
            Dispose(false);
        }

        internal unsafe OcaNetworkStatistics(global::OcaNetworkStatistics* value)
        {
            m_native = value;
        }

        private unsafe OcaNetworkStatistics(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Recreates the native block from the encoded counters held in info.
            m_native = NativeRecords.FromStream<global::OcaNetworkStatistics, OcaNetworkStatisticsModel>(info);
        }
    }
}

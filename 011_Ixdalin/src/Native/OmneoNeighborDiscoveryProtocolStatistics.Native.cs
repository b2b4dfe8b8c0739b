/// <summary>
/// Holds seven uint32 neighbor-discovery protocol counters: transmitted, received, discarded,
/// unrecognized, aged out, inserted and deleted. Module1 builds, copies, destroys, compares and
/// encodes the handle and reads each counter through its own getter, and the managed wrapper just
/// keeps the handle.
/// </summary>
internal struct OmneoNeighborDiscoveryProtocolStatistics
{
    internal System.IntPtr Model;
}

/// <summary>Model of an OmneoNeighborDiscoveryProtocolStatistics (OCP.1: seven uint32 counters).</summary>
internal sealed class OmneoNeighborDiscoveryProtocolStatisticsModel : NativeRecord
{
    /// <summary>
    /// Seven uint32 fields make a 28-byte OCP.1 record.
    /// </summary>
    internal uint Transmitted, Received, Discarded, Unrecognized, Agedout, Inserted, Deleted;

    /// <summary>
    /// The call order is the wire order, so adding or moving a counter changes the encoding.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.U32(ref Transmitted); io.U32(ref Received); io.U32(ref Discarded); io.U32(ref Unrecognized);
        io.U32(ref Agedout); io.U32(ref Inserted); io.U32(ref Deleted);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Resolves a handle to its model for the getters.
    /// </summary>
    private static OmneoNeighborDiscoveryProtocolStatisticsModel Nds(OmneoNeighborDiscoveryProtocolStatistics* value) { return NativeRecords.Of<OmneoNeighborDiscoveryProtocolStatisticsModel>(value); }

    /// <summary>
    /// Copy overload: fills block from source's record.
    /// </summary>
    internal static OmneoNeighborDiscoveryProtocolStatistics* imo(OmneoNeighborDiscoveryProtocolStatistics* block, OmneoNeighborDiscoveryProtocolStatistics* source) { return NativeRecords.Copy(block, source); }

    /// <summary>
    /// Builds the record from the seven counters, given in wire order.
    /// </summary>
    internal static OmneoNeighborDiscoveryProtocolStatistics* imo(OmneoNeighborDiscoveryProtocolStatistics* block, uint transmitted, uint received, uint discarded, uint unrecognized, uint agedout, uint inserted, uint deleted)
    {
        return NativeRecords.Make<OmneoNeighborDiscoveryProtocolStatistics>(block, new OmneoNeighborDiscoveryProtocolStatisticsModel
        {
            Transmitted = transmitted, Received = received, Discarded = discarded, Unrecognized = unrecognized, Agedout = agedout, Inserted = inserted, Deleted = deleted
        });
    }

    internal static void imp(OmneoNeighborDiscoveryProtocolStatistics* value) { NativeRecords.Destroy(value); }
    /// <summary>
    /// jsh through jsn return the counters in field order, Transmitted first and Deleted last.
    /// </summary>
    internal static uint jsh(OmneoNeighborDiscoveryProtocolStatistics* value) { return Nds(value).Transmitted; }
    internal static uint jsi(OmneoNeighborDiscoveryProtocolStatistics* value) { return Nds(value).Received; }
    internal static uint jsj(OmneoNeighborDiscoveryProtocolStatistics* value) { return Nds(value).Discarded; }
    internal static uint jsk(OmneoNeighborDiscoveryProtocolStatistics* value) { return Nds(value).Unrecognized; }
    internal static uint jsl(OmneoNeighborDiscoveryProtocolStatistics* value) { return Nds(value).Agedout; }
    internal static uint jsm(OmneoNeighborDiscoveryProtocolStatistics* value) { return Nds(value).Inserted; }
    internal static uint jsn(OmneoNeighborDiscoveryProtocolStatistics* value) { return Nds(value).Deleted; }
    /// <summary>
    /// Compares the two records through NativeRecords.Equal; jsq encodes one through
    /// NativeRecords.Write.
    /// </summary>
    internal static bool jso(OmneoNeighborDiscoveryProtocolStatistics* lhs, OmneoNeighborDiscoveryProtocolStatistics* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void jsq(OmneoNeighborDiscoveryProtocolStatistics* value, byte** destination, IOcaWriter* writer) { NativeRecords.Write(value, destination, writer); }
}

namespace Ixdalin.Omneo.DataTypes.NeighborDiscovery
{
    public sealed partial class OmneoNeighborDiscoveryProtocolStatistics
    {
        /// <summary>
        /// Stores the handle as given in m_native.
        /// </summary>
        private unsafe OmneoNeighborDiscoveryProtocolStatistics(global::OmneoNeighborDiscoveryProtocolStatistics* native) { m_native = native; }
    }
}

/// <summary>
/// Holds the neighbor-discovery protocol's memory statistics: eight uint16 block counters and an
/// allocated-dynamically flag for the client, then the same nine fields for the server. The handle
/// struct points to a NativeRecord model whose Io defines the OCP.1 layout. Module1 builds, copies,
/// destroys, compares and encodes these handles and gives one getter per field in field order,
/// while the managed wrapper only stores the handle.
/// </summary>
internal struct OmneoNeighborDiscoveryProtocolMemoryStatistics
{
    /// <summary>
    /// Pointer to the model that Ndm resolves.
    /// </summary>
    internal System.IntPtr Model;
}

/// <summary>Model of an OmneoNeighborDiscoveryProtocolMemoryStatistics (OCP.1: client then server: eight uint16 block counts, boolean allocated-dynamically).</summary>
internal sealed class OmneoNeighborDiscoveryProtocolMemoryStatisticsModel : NativeRecord
{
    /// <summary>
    /// For each block size there is a count and a highest value, paired in the order small, medium,
    /// large, big.
    /// </summary>
    internal ushort NrSmallBlocksClient, HighestSmallBlockClient, NrMediumBlocksClient, HighestMediumBlockClient, NrLargeBlocksClient, HighestLargeBlockClient, NrBigBlocksClient, HighestBigBlockClient;
    /// <summary>
    /// Closes the client half; the server half below mirrors it field for field.
    /// </summary>
    internal bool AllocatedDynamicallyClient;
    internal ushort NrSmallBlocksServer, HighestSmallBlockServer, NrMediumBlocksServer, HighestMediumBlockServer, NrLargeBlocksServer, HighestLargeBlockServer, NrBigBlocksServer, HighestBigBlockServer;
    internal bool AllocatedDynamicallyServer;

    /// <summary>
    /// Reading and writing follow one order: client counters, client flag, server counters, server
    /// flag. With OCP.1 booleans as one byte, each half is 8 × 2 + 1 = 17 bytes and the record is
    /// 34.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.U16(ref NrSmallBlocksClient);
        io.U16(ref HighestSmallBlockClient);
        io.U16(ref NrMediumBlocksClient);
        io.U16(ref HighestMediumBlockClient);
        io.U16(ref NrLargeBlocksClient);
        io.U16(ref HighestLargeBlockClient);
        io.U16(ref NrBigBlocksClient);
        io.U16(ref HighestBigBlockClient);
        // The flag sits after the eight counters, so it separates client data from server data on
        // the wire; moving it shifts every server field.
        io.Bool(ref AllocatedDynamicallyClient);
        io.U16(ref NrSmallBlocksServer);
        io.U16(ref HighestSmallBlockServer);
        io.U16(ref NrMediumBlocksServer);
        io.U16(ref HighestMediumBlockServer);
        io.U16(ref NrLargeBlocksServer);
        io.U16(ref HighestLargeBlockServer);
        io.U16(ref NrBigBlocksServer);
        io.U16(ref HighestBigBlockServer);
        io.Bool(ref AllocatedDynamicallyServer);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Every getter below resolves its handle through this helper.
    /// </summary>
    private static OmneoNeighborDiscoveryProtocolMemoryStatisticsModel Ndm(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { return NativeRecords.Of<OmneoNeighborDiscoveryProtocolMemoryStatisticsModel>(value); }

    /// <summary>
    /// Copy overload: fills block from source's record; the other overload builds it from eighteen
    /// field values.
    /// </summary>
    internal static OmneoNeighborDiscoveryProtocolMemoryStatistics* imd(OmneoNeighborDiscoveryProtocolMemoryStatistics* block, OmneoNeighborDiscoveryProtocolMemoryStatistics* source) { return NativeRecords.Copy(block, source); }

    /// <summary>
    /// Parameters come in the same order as Io, client before server, so positional callers pass
    /// them in wire order.
    /// </summary>
    internal static OmneoNeighborDiscoveryProtocolMemoryStatistics* imd(OmneoNeighborDiscoveryProtocolMemoryStatistics* block, ushort nrSmallBlocksClient, ushort highestSmallBlockClient, ushort nrMediumBlocksClient, ushort highestMediumBlockClient, ushort nrLargeBlocksClient, ushort highestLargeBlockClient, ushort nrBigBlocksClient, ushort highestBigBlockClient, bool allocatedDynamicallyClient, ushort nrSmallBlocksServer, ushort highestSmallBlockServer, ushort nrMediumBlocksServer, ushort highestMediumBlockServer, ushort nrLargeBlocksServer, ushort highestLargeBlockServer, ushort nrBigBlocksServer, ushort highestBigBlockServer, bool allocatedDynamicallyServer)
    {
        return NativeRecords.Make<OmneoNeighborDiscoveryProtocolMemoryStatistics>(block, new OmneoNeighborDiscoveryProtocolMemoryStatisticsModel
        {
            NrSmallBlocksClient = nrSmallBlocksClient, HighestSmallBlockClient = highestSmallBlockClient, NrMediumBlocksClient = nrMediumBlocksClient, HighestMediumBlockClient = highestMediumBlockClient, NrLargeBlocksClient = nrLargeBlocksClient, HighestLargeBlockClient = highestLargeBlockClient, NrBigBlocksClient = nrBigBlocksClient, HighestBigBlockClient = highestBigBlockClient, AllocatedDynamicallyClient = allocatedDynamicallyClient, NrSmallBlocksServer = nrSmallBlocksServer, HighestSmallBlockServer = highestSmallBlockServer, NrMediumBlocksServer = nrMediumBlocksServer, HighestMediumBlockServer = highestMediumBlockServer, NrLargeBlocksServer = nrLargeBlocksServer, HighestLargeBlockServer = highestLargeBlockServer, NrBigBlocksServer = nrBigBlocksServer, HighestBigBlockServer = highestBigBlockServer, AllocatedDynamicallyServer = allocatedDynamicallyServer
        });
    }

    internal static void ime(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { NativeRecords.Destroy(value); }
    /// <summary>
    /// The getters jrl through jsc follow field order: jrl to jrs are the client counters, jrt the
    /// client flag, jru to jsb the server counters and jsc the server flag.
    /// </summary>
    internal static ushort jrl(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { return Ndm(value).NrSmallBlocksClient; }
    internal static ushort jrm(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { return Ndm(value).HighestSmallBlockClient; }
    internal static ushort jrn(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { return Ndm(value).NrMediumBlocksClient; }
    internal static ushort jro(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { return Ndm(value).HighestMediumBlockClient; }
    internal static ushort jrp(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { return Ndm(value).NrLargeBlocksClient; }
    internal static ushort jrq(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { return Ndm(value).HighestLargeBlockClient; }
    internal static ushort jrr(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { return Ndm(value).NrBigBlocksClient; }
    internal static ushort jrs(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { return Ndm(value).HighestBigBlockClient; }
    /// <summary>
    /// Client flag, ninth of the eighteen fields.
    /// </summary>
    internal static bool jrt(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { return Ndm(value).AllocatedDynamicallyClient; }
    internal static ushort jru(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { return Ndm(value).NrSmallBlocksServer; }
    internal static ushort jrv(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { return Ndm(value).HighestSmallBlockServer; }
    internal static ushort jrw(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { return Ndm(value).NrMediumBlocksServer; }
    internal static ushort jrx(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { return Ndm(value).HighestMediumBlockServer; }
    internal static ushort jry(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { return Ndm(value).NrLargeBlocksServer; }
    internal static ushort jrz(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { return Ndm(value).HighestLargeBlockServer; }
    internal static ushort jsa(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { return Ndm(value).NrBigBlocksServer; }
    internal static ushort jsb(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { return Ndm(value).HighestBigBlockServer; }
    /// <summary>
    /// Server flag, the last field.
    /// </summary>
    internal static bool jsc(OmneoNeighborDiscoveryProtocolMemoryStatistics* value) { return Ndm(value).AllocatedDynamicallyServer; }
    /// <summary>
    /// Equality is left to NativeRecords.Equal on the two handles.
    /// </summary>
    internal static bool jsd(OmneoNeighborDiscoveryProtocolMemoryStatistics* lhs, OmneoNeighborDiscoveryProtocolMemoryStatistics* rhs) { return NativeRecords.Equal(lhs, rhs); }
    /// <summary>
    /// Encodes the record into destination with writer through NativeRecords.Write.
    /// </summary>
    internal static void jsf(OmneoNeighborDiscoveryProtocolMemoryStatistics* value, byte** destination, IOcaWriter* writer) { NativeRecords.Write(value, destination, writer); }
}

namespace Ixdalin.Omneo.DataTypes.NeighborDiscovery
{
    public sealed partial class OmneoNeighborDiscoveryProtocolMemoryStatistics
    {
        /// <summary>
        /// Takes the handle as given; the wrapper then holds that native block in m_native.
        /// </summary>
        private unsafe OmneoNeighborDiscoveryProtocolMemoryStatistics(global::OmneoNeighborDiscoveryProtocolMemoryStatistics* native) { m_native = native; }
    }
}

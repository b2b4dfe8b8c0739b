namespace Ixdalin.Omneo.DataTypes.NeighborDiscovery
{
    /// <summary>The protocol a neighbor was discovered with (OCP.1: uint16, "double byte protocol type").</summary>
    public enum OmneoNeighborDiscoveryProtocolType : ushort
    {
    }
}

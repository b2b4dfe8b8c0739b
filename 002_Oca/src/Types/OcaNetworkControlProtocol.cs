namespace Oca.Occ.DataTypes.Network
{
    /// <summary>Network control protocol (AES70-2015 values; Ocp is OCP.1, the standard's OCP01).</summary>
    public enum OcaNetworkControlProtocol : byte
    {
        None = 0,
        Ocp = 1,
        OCP02 = 2,
        OCP03 = 3,
    }
}

/// <summary>The native OcaNetworkControlProtocol; same values as the managed one.</summary>
internal enum OcaNetworkControlProtocol : byte
{
    None = 0,
    Ocp = 1,
    OCP02 = 2,
    OCP03 = 3,
}

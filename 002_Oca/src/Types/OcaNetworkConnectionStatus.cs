namespace Oca.Occ.DataTypes.Network.Media
{
    /// <summary>Status of a network media connection.</summary>
    public enum OcaNetworkConnectionStatus : byte
    {
        NotConnected = 0,
        Connected = 1,
    }
}

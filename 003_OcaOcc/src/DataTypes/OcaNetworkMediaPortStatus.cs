namespace Oca.Occ.DataTypes.Network.Media
{
    /// <summary>Status of a network media port (outside AES70-2018; an OCP.1 uint8). No caller names a value.</summary>
    public enum OcaNetworkMediaPortStatus : byte
    {
    }
}

namespace Oca.Occ.DataTypes.Network.Media
{
    /// <summary>Role of a network media end point.</summary>
    public enum OcaNetworkMediaEndPointType : byte
    {
        None = 0,
        Source = 1,
        Sink = 2,
    }
}

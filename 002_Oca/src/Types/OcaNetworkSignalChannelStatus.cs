namespace Oca.Occ.DataTypes.Network
{
    /// <summary>Network signal channel status (AES70-2015 values).</summary>
    public enum OcaNetworkSignalChannelStatus : byte
    {
        NotConnected = 0,
        Connected = 1,
        Muted = 2,
    }
}

/// <summary>The native OcaNetworkSignalChannelStatus; same values as the managed one.</summary>
internal enum OcaNetworkSignalChannelStatus : byte
{
    NotConnected = 0,
    Connected = 1,
    Muted = 2,
}

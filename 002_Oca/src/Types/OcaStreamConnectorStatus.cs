namespace Oca.Occ.DataTypes.Network.Media
{
    /// <summary>Stream connector status (AES70-2015 values).</summary>
    public enum OcaStreamConnectorStatus : byte
    {
        NotAvailable = 0,
        Idle = 1,
        Connected = 2,
        Paused = 3,
    }
}

/// <summary>The native OcaStreamConnectorStatus; same values as the managed one.</summary>
internal enum OcaStreamConnectorStatus : byte
{
    NotAvailable = 0,
    Idle = 1,
    Connected = 2,
    Paused = 3,
}

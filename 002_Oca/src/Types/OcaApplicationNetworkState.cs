namespace Oca.Occ.DataTypes.Network
{
    /// <summary>Application network state (AES70-2018 values).</summary>
    public enum OcaApplicationNetworkState : byte
    {
        Unknown = 0,
        NotReady = 1,
        Readying = 2,
        Ready = 3,
        Running = 4,
        Paused = 5,
        Stopping = 6,
        Stopped = 7,
        Fault = 8,
    }
}

/// <summary>The native OcaApplicationNetworkState; same values as the managed one.</summary>
internal enum OcaApplicationNetworkState : byte
{
    Unknown = 0,
    NotReady = 1,
    Readying = 2,
    Ready = 3,
    Running = 4,
    Paused = 5,
    Stopping = 6,
    Stopped = 7,
    Fault = 8,
}

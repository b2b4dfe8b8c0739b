namespace Oca.Occ.DataTypes.Network.Media
{
    /// <summary>Network media source or sink (AES70-2015 values).</summary>
    public enum OcaNetworkMediaSourceOrSink : byte
    {
        None = 0,
        Source = 1,
        Sink = 2,
    }
}

/// <summary>The native OcaNetworkMediaSourceOrSink; same values as the managed one.</summary>
internal enum OcaNetworkMediaSourceOrSink : byte
{
    None = 0,
    Source = 1,
    Sink = 2,
}

namespace Oca.Occ.DataTypes.Network.Media
{
    /// <summary>Status of a stream (AES70-2015 OcaStreamStatus).</summary>
    public enum OcaStreamStatus : byte
    {
        NotConnected = 0,
        Connected = 1,
        Paused = 2,
    }
}

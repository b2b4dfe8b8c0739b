namespace Oca.Occ.DataTypes.Network.Media
{
    /// <summary>Kind of stream (AES70-2015 OcaStreamType).</summary>
    public enum OcaStreamType : byte
    {
        None = 0,
        Unicast = 1,
        Multicast = 2,
    }
}

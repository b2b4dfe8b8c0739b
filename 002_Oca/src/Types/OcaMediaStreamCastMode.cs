namespace Oca.Occ.DataTypes.Network.MediaConnection
{
    /// <summary>Cast mode of a media stream (AES70 OcaMediaStreamCastMode).</summary>
    public enum OcaMediaStreamCastMode : byte
    {
        None = 0,
        Unicast = 1,
        Multicast = 2,
    }
}

namespace Oca.Occ.DataTypes.Network.MediaConnector
{
    /// <summary>Media connector command (AES70-2018 values).</summary>
    public enum OcaMediaConnectorCommand : byte
    {
        None = 0,
        Start = 1,
        Pause = 2,
    }
}

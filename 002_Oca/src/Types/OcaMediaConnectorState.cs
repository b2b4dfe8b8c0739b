namespace Oca.Occ.DataTypes.Network.MediaConnector
{
    /// <summary>State of a media connector (AES70 OcaMediaConnectorState).</summary>
    public enum OcaMediaConnectorState : byte
    {
        Stopped = 0,
        SettingUp = 1,
        Running = 2,
        Paused = 3,
        Fault = 4,
    }
}

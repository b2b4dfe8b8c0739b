namespace Oca.Occ.DataTypes.Worker
{
    /// <summary>Mute state (AES70-2018 values).</summary>
    public enum OcaMuteState : byte
    {
        Muted = 1,
        Unmuted = 2,
    }
}

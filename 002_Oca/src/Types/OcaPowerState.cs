namespace Oca.Occ.DataTypes.Management
{
    /// <summary>Power state (AES70-2018 values).</summary>
    public enum OcaPowerState : byte
    {
        None = 0,
        Working = 1,
        Standby = 2,
        Off = 3,
    }
}

/// <summary>The native OcaPowerState; same values as the managed one.</summary>
internal enum OcaPowerState : byte
{
    None = 0,
    Working = 1,
    Standby = 2,
    Off = 3,
}

namespace Oca.Occ.DataTypes.Agent
{
    /// <summary>Ramper state (AES70-2018 values).</summary>
    public enum OcaRamperState : byte
    {
        NotInitialized = 1,
        Initialized = 2,
        Scheduled = 3,
        Enabled = 4,
        Ramping = 5,
    }
}

/// <summary>The native OcaRamperState; same values as the managed one.</summary>
internal enum OcaRamperState : byte
{
    NotInitialized = 1,
    Initialized = 2,
    Scheduled = 3,
    Enabled = 4,
    Ramping = 5,
}

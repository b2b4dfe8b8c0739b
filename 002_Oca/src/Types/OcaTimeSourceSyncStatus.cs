namespace Oca.Occ.DataTypes.Clocking
{
    /// <summary>Time source sync status (AES70-2018 values).</summary>
    public enum OcaTimeSourceSyncStatus : byte
    {
        Undefined = 0,
        Unsynchronized = 1,
        Synchronizing = 2,
        Synchronized = 3,
    }
}

/// <summary>The native OcaTimeSourceSyncStatus; same values as the managed one.</summary>
internal enum OcaTimeSourceSyncStatus : byte
{
    Undefined = 0,
    Unsynchronized = 1,
    Synchronizing = 2,
    Synchronized = 3,
}

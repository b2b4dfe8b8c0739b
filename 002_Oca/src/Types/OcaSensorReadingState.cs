namespace Oca.Occ.DataTypes.Worker
{
    /// <summary>Sensor reading state (AES70-2018 values).</summary>
    public enum OcaSensorReadingState : byte
    {
        Unknown = 0,
        Valid = 1,
        Underrange = 2,
        Overrange = 3,
        Error = 4,
    }
}

/// <summary>The native OcaSensorReadingState; same values as the managed one.</summary>
internal enum OcaSensorReadingState : byte
{
    Unknown = 0,
    Valid = 1,
    Underrange = 2,
    Overrange = 3,
    Error = 4,
}

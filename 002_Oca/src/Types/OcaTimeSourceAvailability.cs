namespace Oca.Occ.DataTypes.Clocking
{
    /// <summary>Time source availability (AES70-2018 values).</summary>
    public enum OcaTimeSourceAvailability : byte
    {
        Unavailable = 0,
        Available = 1,
    }
}

/// <summary>The native OcaTimeSourceAvailability; same values as the managed one.</summary>
internal enum OcaTimeSourceAvailability : byte
{
    Unavailable = 0,
    Available = 1,
}

namespace Oca.Occ.DataTypes.Clocking
{
    /// <summary>Media clock availability (AES70-2018 values).</summary>
    public enum OcaMediaClockAvailability : byte
    {
        Unavailable = 0,
        Available = 1,
    }
}

/// <summary>The native OcaMediaClockAvailability; same values as the managed one.</summary>
internal enum OcaMediaClockAvailability : byte
{
    Unavailable = 0,
    Available = 1,
}

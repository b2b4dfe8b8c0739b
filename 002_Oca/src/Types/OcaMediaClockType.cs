namespace Oca.Occ.DataTypes.Sampling
{
    /// <summary>Media clock type (AES70-2018 values).</summary>
    public enum OcaMediaClockType : byte
    {
        None = 0,
        Internal = 1,
        Network = 2,
        External = 3,
    }
}

/// <summary>The native OcaMediaClockType; same values as the managed one.</summary>
internal enum OcaMediaClockType : byte
{
    None = 0,
    Internal = 1,
    Network = 2,
    External = 3,
}

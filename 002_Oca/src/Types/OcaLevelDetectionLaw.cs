namespace Oca.Occ.DataTypes.Worker
{
    /// <summary>Level detection law (AES70-2018 values).</summary>
    public enum OcaLevelDetectionLaw : byte
    {
        None = 0,
        RMS = 1,
        Peak = 2,
    }
}

/// <summary>The native OcaLevelDetectionLaw; same values as the managed one.</summary>
internal enum OcaLevelDetectionLaw : byte
{
    None = 0,
    RMS = 1,
    Peak = 2,
}

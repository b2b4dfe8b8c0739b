namespace Oca.Occ.DataTypes.Worker
{
    /// <summary>Sweep type (AES70-2018 values).</summary>
    public enum OcaSweepType : byte
    {
        None = 0,
        Linear = 1,
        Logarithmic = 2,
    }
}

/// <summary>The native OcaSweepType; same values as the managed one.</summary>
internal enum OcaSweepType : byte
{
    None = 0,
    Linear = 1,
    Logarithmic = 2,
}

namespace Oca.Occ.DataTypes.Agent
{
    /// <summary>Ramper interpolation law (AES70-2018 values).</summary>
    public enum OcaRamperInterpolationLaw : byte
    {
        Linear = 1,
        ReverseLinear = 2,
        ReverseInverse = 3,
        Exponential = 4,
        Fixed = 5,
    }
}

/// <summary>The native OcaRamperInterpolationLaw; same values as the managed one.</summary>
internal enum OcaRamperInterpolationLaw : byte
{
    Linear = 1,
    ReverseLinear = 2,
    ReverseInverse = 3,
    Exponential = 4,
    Fixed = 5,
}

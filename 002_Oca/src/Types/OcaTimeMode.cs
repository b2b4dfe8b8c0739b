namespace Oca.Occ.DataTypes.Agent
{
    /// <summary>Time mode (AES70-2018 values).</summary>
    public enum OcaTimeMode : byte
    {
        Absolute = 1,
        Relative = 2,
    }
}

/// <summary>The native OcaTimeMode; same values as the managed one.</summary>
internal enum OcaTimeMode : byte
{
    Absolute = 1,
    Relative = 2,
}

namespace Oca.Occ.DataTypes.Management
{
    /// <summary>Reset cause (AES70-2018 values).</summary>
    public enum OcaResetCause : byte
    {
        PowerOn = 0,
        InternalError = 1,
        Upgrade = 2,
        ExternalRequest = 3,
    }
}

/// <summary>The native OcaResetCause; same values as the managed one.</summary>
internal enum OcaResetCause : byte
{
    PowerOn = 0,
    InternalError = 1,
    Upgrade = 2,
    ExternalRequest = 3,
}

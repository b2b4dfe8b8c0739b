namespace Oca.Occ.DataTypes.Management
{
    /// <summary>Power supply type (AES70-2018 values).</summary>
    public enum OcaPowerSupplyType : byte
    {
        None = 0,
        Mains = 1,
        Battery = 2,
        Phantom = 3,
        Solar = 4,
    }
}

/// <summary>The native OcaPowerSupplyType; same values as the managed one.</summary>
internal enum OcaPowerSupplyType : byte
{
    None = 0,
    Mains = 1,
    Battery = 2,
    Phantom = 3,
    Solar = 4,
}

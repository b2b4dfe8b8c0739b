namespace Oca.Occ.DataTypes.Management
{
    /// <summary>Power supply location (AES70-2018 values).</summary>
    public enum OcaPowerSupplyLocation : byte
    {
        Unspecified = 1,
        Internal = 2,
        External = 3,
    }
}

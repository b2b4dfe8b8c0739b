namespace Oca.Occ.DataTypes.Management
{
    /// <summary>Power supply state (AES70-2018 values).</summary>
    public enum OcaPowerSupplyState : byte
    {
        Off = 1,
        Unavailable = 2,
        Available = 3,
        Active = 4,
    }
}

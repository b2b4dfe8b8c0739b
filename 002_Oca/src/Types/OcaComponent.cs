namespace Oca.Occ.DataTypes.Management
{
    /// <summary>
    /// A device component that has its own version and can be updated (AES70-2018: BootLoader is 0, the other
    /// values are device specific; the tool converts OmneoComponent/OcpComponent codes to it by value).
    /// </summary>
    public enum OcaComponent : ushort
    {
        BootLoader = 0,
        Firmware = 1,
    }
}

/// <summary>The native component enumeration; same values as the managed one.</summary>
internal enum OcaComponent : ushort
{
    BootLoader = 0,
    Firmware = 1,
}

namespace Oca.Occ.DataTypes.Network.Media
{
    /// <summary>Media encoding of a stream network port (AES70-2015 OcaEncodingType values).</summary>
    public enum OcaEncoding : byte
    {
        None = 0,
        PCM16 = 1,
        PCM24 = 2,
        PCM32 = 3,
        ExtensionPoint = 65,
    }
}

/// <summary>The native encoding enumeration; same values as the managed one.</summary>
internal enum OcaEncoding : byte
{
    None = 0,
    PCM16 = 1,
    PCM24 = 2,
    PCM32 = 3,
    ExtensionPoint = 65,
}

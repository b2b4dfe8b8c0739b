namespace Oca.Occ.DataTypes.Network
{
    /// <summary>Network media protocol (AES70-2015 values).</summary>
    public enum OcaNetworkMediaProtocol : byte
    {
        None = 0,
        AV3 = 1,
        AVBTP = 2,
        Dante = 3,
        Cobranet = 4,
        AES67 = 5,
        SMPTEAudio = 6,
        LiveWire = 7,
        ExtensionPoint = 65,
    }
}

/// <summary>The native OcaNetworkMediaProtocol; same values as the managed one.</summary>
internal enum OcaNetworkMediaProtocol : byte
{
    None = 0,
    AV3 = 1,
    AVBTP = 2,
    Dante = 3,
    Cobranet = 4,
    AES67 = 5,
    SMPTEAudio = 6,
    LiveWire = 7,
    ExtensionPoint = 65,
}

namespace Oca.Occ.DataTypes.Network
{
    /// <summary>Network link type (AES70-2015 values).</summary>
    public enum OcaNetworkLinkType : byte
    {
        None = 0,
        EthernetWired = 1,
        EthernetWireless = 2,
        USB = 3,
        SerialP2P = 4,
    }
}

/// <summary>The native OcaNetworkLinkType; same values as the managed one.</summary>
internal enum OcaNetworkLinkType : byte
{
    None = 0,
    EthernetWired = 1,
    EthernetWireless = 2,
    USB = 3,
    SerialP2P = 4,
}

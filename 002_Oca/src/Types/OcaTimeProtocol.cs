namespace Oca.Occ.DataTypes.Clocking
{
    /// <summary>Time protocol (AES70-2018 values).</summary>
    public enum OcaTimeProtocol : byte
    {
        Undefined = 0,
        None = 1,
        Private = 2,
        NTP = 3,
        SNTP = 4,
        IEEE1588_2002 = 5,
        IEEE1588_2008 = 6,
        IEEE_AVB = 7,
        AES11 = 8,
        Genlock = 9,
    }
}

/// <summary>The native OcaTimeProtocol; same values as the managed one.</summary>
internal enum OcaTimeProtocol : byte
{
    Undefined = 0,
    None = 1,
    Private = 2,
    NTP = 3,
    SNTP = 4,
    IEEE1588_2002 = 5,
    IEEE1588_2008 = 6,
    IEEE_AVB = 7,
    AES11 = 8,
    Genlock = 9,
}

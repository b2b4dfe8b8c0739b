namespace Oca.Occ.DataTypes.Clocking
{
    /// <summary>Time reference type (AES70-2018 values).</summary>
    public enum OcaTimeReferenceType : byte
    {
        Undefined = 0,
        Local = 1,
        Private = 2,
        GPS = 3,
        Galileo = 4,
        GLONASS = 5,
    }
}

/// <summary>The native OcaTimeReferenceType; same values as the managed one.</summary>
internal enum OcaTimeReferenceType : byte
{
    Undefined = 0,
    Local = 1,
    Private = 2,
    GPS = 3,
    Galileo = 4,
    GLONASS = 5,
}

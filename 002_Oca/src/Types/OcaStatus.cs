namespace Oca.Occ.DataTypes.Framework
{
    /// <summary>Status of an OCA method call (AES70-2018).</summary>
    public enum OcaStatus : byte
    {
        OK = 0,
        ProtocolVersionError = 1,
        DeviceError = 2,
        Locked = 3,
        BadFormat = 4,
        BadONo = 5,
        ParameterError = 6,
        ParameterOutOfRange = 7,
        NotImplemented = 8,
        InvalidRequest = 9,
        ProcessingFailed = 10,
        BadMethod = 11,
        PartiallySucceeded = 12,
        Timeout = 13,
        BufferOverflow = 14,
        // Tool-side results that no device sends.
        ValueInvalidated = 253,
        ObjectNotPresent = 254,
        Failed = 255,
    }
}

/// <summary>The native status enumeration; same values as Oca.Occ.DataTypes.Framework.OcaStatus.</summary>
internal enum OcaStatus : byte
{
    OK = 0,
    ProtocolVersionError = 1,
    DeviceError = 2,
    Locked = 3,
    BadFormat = 4,
    BadONo = 5,
    ParameterError = 6,
    ParameterOutOfRange = 7,
    NotImplemented = 8,
    InvalidRequest = 9,
    ProcessingFailed = 10,
    BadMethod = 11,
    PartiallySucceeded = 12,
    Timeout = 13,
    BufferOverflow = 14,
}

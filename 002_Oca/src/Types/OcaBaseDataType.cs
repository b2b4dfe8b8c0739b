namespace Oca.Occ.DataTypes.Framework
{
    /// <summary>The base data type of a property (AES70-2018).</summary>
    public enum OcaBaseDataType : byte
    {
        None = 0,
        OcaBoolean = 1,
        OcaInt8 = 2,
        OcaInt16 = 3,
        OcaInt32 = 4,
        OcaInt64 = 5,
        OcaUint8 = 6,
        OcaUint16 = 7,
        OcaUint32 = 8,
        OcaUint64 = 9,
        OcaFloat32 = 10,
        OcaFloat64 = 11,
        OcaString = 12,
        OcaBitstring = 13,
        OcaBlob = 14,
        OcaBlobFixedLen = 15,
        OcaBit = 16,
    }
}

/// <summary>The native base data type enumeration; same values as the managed one.</summary>
internal enum OcaBaseDataType : byte
{
    None = 0,
    OcaBoolean = 1,
    OcaInt8 = 2,
    OcaInt16 = 3,
    OcaInt32 = 4,
    OcaInt64 = 5,
    OcaUint8 = 6,
    OcaUint16 = 7,
    OcaUint32 = 8,
    OcaUint64 = 9,
    OcaFloat32 = 10,
    OcaFloat64 = 11,
    OcaString = 12,
    OcaBitstring = 13,
    OcaBlob = 14,
    OcaBlobFixedLen = 15,
    OcaBit = 16,
}

using System;

namespace Oca.Occ.DataTypes.BlockMatrix
{
    /// <summary>Which fields a block search returns (AES70-2018 bit set).</summary>
    [Flags]
    public enum OcaObjectSearchResultFlags : ushort
    {
        None = 0,
        ONo = 0x0001,
        ClassIdentification = 0x0002,
        ContainerPath = 0x0004,
        Role = 0x0008,
        Label = 0x0010,
    }
}

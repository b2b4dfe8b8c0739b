using System;

namespace Oca.Occ.DataTypes.Framework
{
    /// <summary>Which of the six values of an OcaPositionDescriptor are valid (AES70-2018 bit set, bit n = value n).</summary>
    [Flags]
    public enum OcaPositionDescriptorFieldFlags : ushort
    {
        None = 0,
        Value0 = 0x0001,
        Value1 = 0x0002,
        Value2 = 0x0004,
        Value3 = 0x0008,
        Value4 = 0x0010,
        Value5 = 0x0020,
    }
}

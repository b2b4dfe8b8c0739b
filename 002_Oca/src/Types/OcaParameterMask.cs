using System;

namespace Oca.Occ.DataTypes.Framework
{
    /// <summary>Parameter mask bit set (AES70-2018 values).</summary>
    [Flags]
    public enum OcaParameterMask : ushort
    {
        None = 0,
    }
}

/// <summary>The native OcaParameterMask; same values as the managed one.</summary>
internal enum OcaParameterMask : ushort
{
    None = 0,
}

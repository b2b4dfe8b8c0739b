using System;

namespace Oca.Occ.DataTypes.Management
{
    /// <summary>Device state bit set (AES70-2018); DFURunning is a device-specific extension bit.</summary>
    [Flags]
    public enum OcaDeviceState : ushort
    {
        None = 0,
        Operational = 0x0001,
        Disabled = 0x0002,
        Error = 0x0004,
        Initializing = 0x0008,
        Updating = 0x0010,
        DFURunning = 0x0020,
    }
}

/// <summary>The native OcaDeviceState; same values as the managed one.</summary>
[System.Flags]
internal enum OcaDeviceState : ushort
{
    None = 0,
    Operational = 0x0001,
    Disabled = 0x0002,
    Error = 0x0004,
    Initializing = 0x0008,
    Updating = 0x0010,
    DFURunning = 0x0020,
}

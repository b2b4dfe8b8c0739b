namespace Oca.Occ.DataTypes.Sampling
{
    /// <summary>Media clock lock state (AES70-2018 values).</summary>
    public enum OcaMediaClockLockState : byte
    {
        Undefined = 0,
        Locked = 1,
        Synchronizing = 2,
        FreeRun = 3,
        Stopped = 4,
    }
}

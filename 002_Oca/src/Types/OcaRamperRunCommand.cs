namespace Oca.Occ.DataTypes.Agent
{
    /// <summary>Ramper run command (AES70-2018 values).</summary>
    public enum OcaRamperRunCommand : byte
    {
        Enable = 1,
        Start = 2,
        Halt = 3,
    }
}

namespace Oca.Occ.DataTypes.Agent
{
    /// <summary>Observer state (AES70-2018 values).</summary>
    public enum OcaObserverState : byte
    {
        NotTriggered = 0,
        Triggered = 1,
    }
}

/// <summary>The native OcaObserverState; same values as the managed one.</summary>
internal enum OcaObserverState : byte
{
    NotTriggered = 0,
    Triggered = 1,
}

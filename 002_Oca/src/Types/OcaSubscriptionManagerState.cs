namespace Oca.Occ.DataTypes.EventSubscription
{
    /// <summary>Subscription manager state (AES70-2018 values).</summary>
    public enum OcaSubscriptionManagerState : byte
    {
        Normal = 1,
        EventsDisabled = 2,
    }
}

/// <summary>The native OcaSubscriptionManagerState; same values as the managed one.</summary>
internal enum OcaSubscriptionManagerState : byte
{
    Normal = 1,
    EventsDisabled = 2,
}

namespace Oca.Occ.DataTypes.EventSubscription
{
    /// <summary>How notifications of a subscription are delivered (AES70-2018).</summary>
    public enum OcaNotificationDeliveryMode : byte
    {
        Reliable = 1,
        Fast = 2,
    }
}

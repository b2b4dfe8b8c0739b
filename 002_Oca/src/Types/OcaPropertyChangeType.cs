namespace Oca.Occ.DataTypes.EventSubscription
{
    /// <summary>How a property changed, as reported by a PropertyChanged event (AES70-2018).</summary>
    public enum OcaPropertyChangeType : byte
    {
        CurrentChanged = 1,
        MinChanged = 2,
        MaxChanged = 3,
        ItemAdded = 4,
        ItemChanged = 5,
        ItemDeleted = 6,
    }
}

/// <summary>The native property change type; same values as the managed one.</summary>
internal enum OcaPropertyChangeType : byte
{
    CurrentChanged = 1,
    MinChanged = 2,
    MaxChanged = 3,
    ItemAdded = 4,
    ItemChanged = 5,
    ItemDeleted = 6,
}

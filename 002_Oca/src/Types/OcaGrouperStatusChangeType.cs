namespace Oca.Occ.DataTypes.Agent
{
    /// <summary>Grouper status change type (AES70-2018 values).</summary>
    public enum OcaGrouperStatusChangeType : byte
    {
        CitizenAdded = 1,
        CitizenDeleted = 2,
        CitizenConnectionLost = 3,
        CitizenConnectionReEstablished = 4,
        CitizenError = 5,
        Enrollment = 6,
        UnEnrollment = 7,
    }
}

/// <summary>The native OcaGrouperStatusChangeType; same values as the managed one.</summary>
internal enum OcaGrouperStatusChangeType : byte
{
    CitizenAdded = 1,
    CitizenDeleted = 2,
    CitizenConnectionLost = 3,
    CitizenConnectionReEstablished = 4,
    CitizenError = 5,
    Enrollment = 6,
    UnEnrollment = 7,
}

namespace Oca.Occ.DataTypes.Library
{
    /// <summary>Access to a library volume (AES70 OcaLibAccess).</summary>
    public enum OcaLibAccess : byte
    {
        None = 0,
        ReadOnly = 1,
        ReadExpand = 2,
        Full = 3,
    }
}

/// <summary>Native OcaLibAccess (same values).</summary>
internal enum OcaLibAccess : byte
{
}

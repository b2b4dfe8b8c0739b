namespace Oca.Occ.DataTypes.BlockMatrix
{
    /// <summary>How a block search compares names (AES70-2018).</summary>
    public enum OcaStringComparisonType : byte
    {
        Exact = 0,
        Substring = 1,
        Contains = 2,
        ExactCaseInsensitive = 3,
        SubstringCaseInsensitive = 4,
        ContainsCaseInsensitive = 5,
    }
}

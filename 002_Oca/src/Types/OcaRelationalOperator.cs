namespace Oca.Occ.DataTypes.Agent
{
    /// <summary>Relational operator (AES70-2018 values).</summary>
    public enum OcaRelationalOperator : byte
    {
        None = 0,
        Equality = 1,
        Inequality = 2,
        GreaterThan = 3,
        GreaterThanOrEqual = 4,
        LessThan = 5,
        LessThanOrEqual = 6,
    }
}

/// <summary>The native OcaRelationalOperator; same values as the managed one.</summary>
internal enum OcaRelationalOperator : byte
{
    None = 0,
    Equality = 1,
    Inequality = 2,
    GreaterThan = 3,
    GreaterThanOrEqual = 4,
    LessThan = 5,
    LessThanOrEqual = 6,
}

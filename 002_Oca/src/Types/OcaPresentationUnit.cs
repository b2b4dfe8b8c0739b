namespace Oca.Occ.DataTypes.Worker
{
    /// <summary>Presentation unit (AES70-2018 values).</summary>
    public enum OcaPresentationUnit : byte
    {
        dBu = 0,
        dBV = 1,
        V = 2,
    }
}

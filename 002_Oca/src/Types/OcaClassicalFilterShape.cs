namespace Oca.Occ.DataTypes.Worker
{
    /// <summary>Classical filter shape (AES70-2018 values).</summary>
    public enum OcaClassicalFilterShape : byte
    {
        Butterworth = 1,
        Bessel = 2,
        Chebyshev = 3,
        LinkwitzRiley = 4,
    }
}

/*
 * Parametric EQ shapes as byte codes 0 to 12, defined twice: a public enumeration and an internal
 * global one with identical names and numbers.
 */
namespace Oca.Occ.DataTypes.Worker
{
    /// <summary>Parametric e q shape (AES70-2018 values).</summary>
    public enum OcaParametricEQShape : byte
    {
        None = 0,
        PEQ = 1,
        LowShelv = 2,
        HighShelv = 3,
        LowPass = 4,
        HighPass = 5,
        BandPass = 6,
        AllPass = 7,
        Notch = 8,
        ToneControlLowFixed = 9,
        ToneControlLowSliding = 10,
        ToneControlHighFixed = 11,
        ToneControlHighSliding = 12,
    }
}

/// <summary>The native OcaParametricEQShape; same values as the managed one.</summary>
internal enum OcaParametricEQShape : byte
{
    /// <summary>
    /// Same thirteen names and numbers as the public list, so casting between the two by number
    /// keeps the shape; for example, 8 is Notch in both.
    /// </summary>
    None = 0,
    PEQ = 1,
    LowShelv = 2,
    HighShelv = 3,
    LowPass = 4,
    HighPass = 5,
    BandPass = 6,
    AllPass = 7,
    Notch = 8,
    ToneControlLowFixed = 9,
    ToneControlLowSliding = 10,
    ToneControlHighFixed = 11,
    ToneControlHighSliding = 12,
}

/*
 * Filter passband kinds as byte codes from 1; zero names no member.
 */
namespace Oca.Occ.DataTypes.Worker
{
    /// <summary>Filter passband (AES70-2018 values).</summary>
    public enum OcaFilterPassband : byte
    {
        HiPass = 1,
        LowPass = 2,
        BandPass = 3,
        BandReject = 4,
        AllPass = 5,
    }
}

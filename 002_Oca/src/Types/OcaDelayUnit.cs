/*
 * Units an OcaDelayValue may be given in, one byte each, starting at 1.
 */
namespace Oca.Occ.DataTypes.Worker
{
    /// <summary>Unit of an OcaDelayValue (AES70 OcaDelayUnit).</summary>
    public enum OcaDelayUnit : byte
    {
        Time = 1,
        Distance = 2,
        Samples = 3,
        Microseconds = 4,
        Milliseconds = 5,
        Centimeters = 6,
        Inches = 7,
        Feet = 8,
    }
}

namespace Oca.Occ.DataTypes.Worker
{
    /// <summary>Polarity state (AES70-2018 values).</summary>
    public enum OcaPolarityState : byte
    {
        NonInverted = 1,
        Inverted = 2,
    }
}

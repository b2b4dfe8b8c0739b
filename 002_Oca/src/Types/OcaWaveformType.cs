namespace Oca.Occ.DataTypes.Worker
{
    /// <summary>Waveform type (AES70-2018 values).</summary>
    public enum OcaWaveformType : byte
    {
        None = 0,
        DC = 1,
        Sine = 2,
        Square = 3,
        Impulse = 4,
        NoisePink = 5,
        NoiseWhite = 6,
        PolarityTest = 7,
    }
}

/// <summary>The native OcaWaveformType; same values as the managed one.</summary>
internal enum OcaWaveformType : byte
{
    None = 0,
    DC = 1,
    Sine = 2,
    Square = 3,
    Impulse = 4,
    NoisePink = 5,
    NoiseWhite = 6,
    PolarityTest = 7,
}

namespace Oca.Occ.DataTypes.Worker
{
    /// <summary>Ballistics of a level meter (AES70 OcaLevelMeterLaw).</summary>
    public enum OcaLevelMeterLaw : byte
    {
        VU = 1,
        StandardVU = 2,
        PPM1 = 3,
        PPM2 = 4,
        LKFS = 5,
        RMS = 6,
        Peak = 7,
        ProprietaryValueBase = 128,
    }
}

/// <summary>Native OcaLevelMeterLaw (uint8 in OCP.1).</summary>
internal enum OcaLevelMeterLaw : byte
{
}

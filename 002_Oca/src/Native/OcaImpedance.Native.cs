/*
 * Keeps an impedance as a magnitude and a phase, both float32, with Module1 functions fqw to frg
 * to build, read, compare and serialize impedance blocks. Equality goes through
 * NativeRecords.Equal, while the four ordering functions compare only the magnitude read by fqy.
 * The managed OcaImpedance class adds a finalizer that calls Dispose(false).
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Worker.OcaImpedance.</summary>
internal struct OcaImpedance
{
    internal IntPtr Model;
}

/// <summary>OcaImpedance: Magnitude, Phase (float32). Ordering compares the magnitude.</summary>
internal sealed class OcaImpedanceModel : NativeRecord
{
    /// <summary>
    /// Io encodes eight bytes: the magnitude first, then the phase.
    /// </summary>
    internal float Magnitude, Phase;

    internal override void Io(Ocp1Io io)
    {
        io.F32(ref Magnitude);
        io.F32(ref Phase);
    }
}

internal unsafe partial class Module1
{
    internal static OcaImpedance* fqw(OcaImpedance* block, OcaImpedance* source) { return NativeRecords.Copy(block, source); }
    internal static OcaImpedance* fqw(OcaImpedance* block, float magnitude, float phase) { return NativeRecords.Make<OcaImpedance>(block, new OcaImpedanceModel { Magnitude = magnitude, Phase = phase }); }
    internal static void fqx(OcaImpedance* native) { NativeRecords.Destroy(native); }
    internal static float fqy(OcaImpedance* native) { return NativeRecords.Of<OcaImpedanceModel>(native).Magnitude; }
    internal static float fqz(OcaImpedance* native) { return NativeRecords.Of<OcaImpedanceModel>(native).Phase; }
    internal static bool fra(OcaImpedance* lhs, OcaImpedance* rhs) { return NativeRecords.Equal(lhs, rhs); }
    /// <summary>
    /// frb, frc, frd and fre ignore the phase. For magnitudes 4 and 8, frb is true whatever the
    /// phases are. Two values of equal magnitude but different phase make both frc and fre true.
    /// </summary>
    internal static bool frb(OcaImpedance* lhs, OcaImpedance* rhs) { return fqy(lhs) < fqy(rhs); }
    internal static bool frc(OcaImpedance* lhs, OcaImpedance* rhs) { return fqy(lhs) <= fqy(rhs); }
    /// <summary>
    /// Because these are float comparisons, a NaN magnitude on either side makes all four ordering
    /// functions return false.
    /// </summary>
    internal static bool frd(OcaImpedance* lhs, OcaImpedance* rhs) { return fqy(lhs) > fqy(rhs); }
    internal static bool fre(OcaImpedance* lhs, OcaImpedance* rhs) { return fqy(lhs) >= fqy(rhs); }
    internal static void frg(OcaImpedance* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Worker
{
    partial class OcaImpedance
    {
        ~OcaImpedance()
        {
            Dispose(false);
        }
    }
}

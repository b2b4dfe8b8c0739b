/*
 * Stores the nominal rate, pull range, accuracy and maximum jitter of a media clock as four 32-bit
 * floats in OcaMediaClockRateModel, behind an IntPtr. The struct's own members pin the struct
 * first, then read each value or destroy and write the record. The helper class allocates a block,
 * fills it either by copy or from four floats, compares two records and frees a block.
 */
using System;
using Oca.Occ.DataTypes.Helpers;

/// <summary>Native half of Oca.Occ.DataTypes.Clocking.OcaMediaClockRate.</summary>
internal struct OcaMediaClockRate
{
    internal IntPtr Model;

    private OcaMediaClockRateModel M
    {
        // Pins this struct for the duration of the NativeRecords.Of call, since a pointer into a
        // movable struct is valid only while fixed.
        get { unsafe { fixed (OcaMediaClockRate* p = &this) { return NativeRecords.Of<OcaMediaClockRateModel>(p); } } }
    }

    internal float fue() { return M.NominalRate; }
    internal float fuf() { return M.PullRange; }
    internal float fug() { return M.Accuracy; }
    internal float fuh() { return M.JitterMax; }

    internal void fud()
    {
        unsafe { fixed (OcaMediaClockRate* p = &this) { NativeRecords.Destroy(p); } }
    }

    internal unsafe void fuk(byte** destination, IOcaWriter* writer)
    {
        fixed (OcaMediaClockRate* p = &this) { NativeRecords.Write(p, destination, writer); }
    }
}

/// <summary>OcaMediaClockRate: NominalRate, PullRange (OcaFrequency), Accuracy, JitterMax (float32).</summary>
internal sealed class OcaMediaClockRateModel : NativeRecord
{
    internal float NominalRate, PullRange, Accuracy, JitterMax;

    internal override void Io(Ocp1Io io)
    {
        // Four floats in a fixed order with no counts or tags between them; swapping two lines
        // would swap their values in the encoded record.
        io.F32(ref NominalRate);
        io.F32(ref PullRange);
        io.F32(ref Accuracy);
        io.F32(ref JitterMax);
    }
}

/// <summary>Allocation and construction of OcaMediaClockRate blocks.</summary>
internal static unsafe class __OcaMediaClockRateHelper
{
    internal static SafeDeleteHandle<OcaMediaClockRate> fnew() { return new SafeDeleteHandle<OcaMediaClockRate>((OcaMediaClockRate*)NativeHeap.New((ulong)sizeof(OcaMediaClockRate))); }
    internal static OcaMediaClockRate* fuc(SafeDeleteHandle<OcaMediaClockRate> block, OcaMediaClockRate* source) { return NativeRecords.Copy(block.Block, source); }

    internal static OcaMediaClockRate* fuc(SafeDeleteHandle<OcaMediaClockRate> block, float nominalRate, float pullRange, float accuracy, float jitterMax)
    {
        // All four values are stored as given with no range check, so negative or NaN inputs are
        // kept unchanged.
        return NativeRecords.Make<OcaMediaClockRate>(block.Block, new OcaMediaClockRateModel { NominalRate = nominalRate, PullRange = pullRange, Accuracy = accuracy, JitterMax = jitterMax });
    }

    internal static bool fui(OcaMediaClockRate* lhs, OcaMediaClockRate* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void delete(OcaMediaClockRate* native) { NativeHeap.Delete(native); }
}

namespace Oca.Occ.DataTypes.Clocking
{
    public sealed partial class OcaMediaClockRate
    {
        ~OcaMediaClockRate()
        {
            Dispose(false);
        }

        private unsafe OcaMediaClockRate(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaMediaClockRate, OcaMediaClockRateModel>(info);
        }
    }
}

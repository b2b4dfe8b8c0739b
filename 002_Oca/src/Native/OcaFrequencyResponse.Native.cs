/*
 * Decodes a frequency response into parallel float arrays of frequencies and dB values, and turns
 * it into a dictionary keyed by frequency. OcaFrequencyResponseExModel reads and writes the
 * counted pair list. SrUtilities.ConvertNativeToManaged walks the two arrays side by side to build
 * the managed map.
 */
using System;
using System.Collections.Generic;
using Oca.Occ.DataTypes.Worker;

/// <summary>Native frequency response (OcaMap of OcaFrequency to OcaDB).</summary>
internal struct OcaFrequencyResponseEx
{
    internal IntPtr Model;
}

/// <summary>OcaFrequencyResponse: uint16 count, then (frequency, dB) float32 pairs.</summary>
internal sealed class OcaFrequencyResponseExModel : NativeRecord
{
    internal float[] Frequency = new float[0], Value = new float[0];

    internal override void Io(Ocp1Io io)
    {
        // When writing, the count comes from Frequency, so Value needs at least as many entries.
        // When reading, n is replaced by the decoded count before the arrays are sized.
        ushort n = (ushort)Frequency.Length;
        io.U16(ref n);
        if (io.Reading)
        {
            Frequency = new float[n];
            Value = new float[n];
        }
        // Pairs are interleaved: with two entries the stream is the count 2, then f0, v0, f1, v1.
        for (int i = 0; i < n; i++)
        {
            io.F32(ref Frequency[i]);
            io.F32(ref Value[i]);
        }
    }
}

namespace Oca.Occ.DataTypes.Helpers
{
    internal static unsafe class SrUtilities
    {
        internal static IDictionary<OcaFrequency, OcaDB> ConvertNativeToManaged(OcaFrequencyResponseEx* value)
        {
            var model = NativeRecords.Of<OcaFrequencyResponseExModel>(value);
            var result = new Dictionary<OcaFrequency, OcaDB>();
            for (int i = 0; i < model.Frequency.Length; i++)
            {
                // Assigning through the indexer means a repeated frequency keeps only its last dB
                // value. An empty model gives an empty dictionary.
                result[(OcaFrequency)model.Frequency[i]] = (OcaDB)model.Value[i];
            }
            return result;
        }
    }
}

/*
 * Carries a transfer function between a native record and its managed wrapper.
 * OcaTransferFunctionModel holds three float lists and encodes them. The Module1 entry points
 * copy, free, compare and write the record and hand out each list. sd and se turn those float
 * arrays into read-only collections of OCA value types. The managed OcaTransferFunction wraps a
 * native pointer, either given directly or rebuilt from serialization data.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Oca.Occ.DataTypes;

/// <summary>Native half of Oca.Occ.DataTypes.Worker.OcaTransferFunction.</summary>
internal struct OcaTransferFunction
{
    internal IntPtr Model;
}

/// <summary>OcaTransferFunction: Frequency, Amplitude, Phase (lists of float32).</summary>
internal sealed class OcaTransferFunctionModel : NativeRecord
{
    /// <summary>
    /// All three start as zero-length arrays, so a new model holds three empty lists rather than
    /// null.
    /// </summary>
    internal float[] Frequency = new float[0], Amplitude = new float[0], Phase = new float[0];

    internal override void Io(Ocp1Io io)
    {
        // The order of these three calls fixes the order of the lists in the encoded record.
        io.List(ref Frequency, (o, a, i) => o.F32(ref a[i]));
        io.List(ref Amplitude, (o, a, i) => o.F32(ref a[i]));
        io.List(ref Phase, (o, a, i) => o.F32(ref a[i]));
    }
}

internal unsafe partial class Module1
{
    internal static OcaTransferFunction* git(OcaTransferFunction* block, OcaTransferFunction* source) { return NativeRecords.Copy(block, source); }
    internal static void giu(OcaTransferFunction* native) { NativeRecords.Destroy(native); }
    internal static float[] giv(OcaTransferFunction* native) { return NativeRecords.Of<OcaTransferFunctionModel>(native).Frequency; }
    internal static float[] giw(OcaTransferFunction* native) { return NativeRecords.Of<OcaTransferFunctionModel>(native).Amplitude; }
    internal static float[] gix(OcaTransferFunction* native) { return NativeRecords.Of<OcaTransferFunctionModel>(native).Phase; }
    internal static bool giy(OcaTransferFunction* lhs, OcaTransferFunction* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void gja(OcaTransferFunction* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Worker
{
    /// <summary>Converts a native frequency list.</summary>
    internal static class sd
    {
        internal static ReadOnlyCollection<OcaFrequency> ConvertNativeToManaged(float[] value)
        {
            // Each float is cast to OcaFrequency one by one; an empty array yields an empty
            // collection.
            return value.Select(v => (OcaFrequency)v).ToList().AsReadOnly();
        }
    }

    /// <summary>Converts a native float32 list.</summary>
    internal static class se
    {
        internal static ReadOnlyCollection<OcaFloat32> ConvertNativeToManaged(float[] value)
        {
            return value.Select(v => (OcaFloat32)v).ToList().AsReadOnly();
        }
    }

    public sealed partial class OcaTransferFunction
    {
        internal unsafe OcaTransferFunction(global::OcaTransferFunction* value)
        {
            // Keeps the given pointer as is; nothing is copied or allocated here.
            m_native = value;
        }

        private unsafe OcaTransferFunction(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaTransferFunction, OcaTransferFunctionModel>(info);
        }
    }
}

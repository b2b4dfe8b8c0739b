/*
 * Backs the pilot tone detector spec with a model record holding a nested OcaDBr threshold, a
 * float32 frequency and a uint32 poll interval. The NativeMethods functions copy, build, destroy,
 * read, compare and serialize blocks that carry this model. The threshold getter hands out a new
 * OcaDBr block. The managed class wraps a block it is given or rebuilds one from serialization
 * info.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Worker.OcaPilotToneDetectorSpec.</summary>
internal struct OcaPilotToneDetectorSpec
{
    internal IntPtr Model;
}

/// <summary>OcaPilotToneDetectorSpec: Threshold (OcaDBr), Frequency (float32), PollInterval (OcaPeriod, uint32).</summary>
internal sealed class OcaPilotToneDetectorSpecModel : NativeRecord
{
    /// <summary>
    /// The initializer gives a default model a threshold record that Io can encode.
    /// </summary>
    internal OcaDBrModel Threshold = new OcaDBrModel();
    internal float Frequency;
    internal uint PollInterval;

    internal override void Io(Ocp1Io io)
    {
        // The order of these calls is the wire order of the fields, threshold first; reordering
        // them changes the encoded bytes.
        io.Rec(ref Threshold);
        io.F32(ref Frequency);
        io.U32(ref PollInterval);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaPilotToneDetectorSpec* OcaPilotToneDetectorSpec_Construct(OcaPilotToneDetectorSpec* block, OcaPilotToneDetectorSpec* source) { return NativeRecords.Copy(block, source); }

    internal static OcaPilotToneDetectorSpec* OcaPilotToneDetectorSpec_Construct(OcaPilotToneDetectorSpec* block, OcaDBr* threshold, float frequency, uint pollInterval)
    {
        // The threshold is taken as the model read from the OcaDBr block passed in, not as the
        // pointer itself.
        return NativeRecords.Make<OcaPilotToneDetectorSpec>(block, new OcaPilotToneDetectorSpecModel { Threshold = NativeRecords.Of<OcaDBrModel>(threshold), Frequency = frequency, PollInterval = pollInterval });
    }

    internal static void OcaPilotToneDetectorSpec_Destruct(OcaPilotToneDetectorSpec* native) { NativeRecords.Destroy(native); }
    /// <summary>
    /// Each call makes a new OcaDBr block from the nested model, which the caller has to destroy.
    /// </summary>
    internal static OcaDBr* OcaPilotToneDetectorSpec_GetThreshold(OcaPilotToneDetectorSpec* native) { return NativeRecords.New<OcaDBr>(NativeRecords.Of<OcaPilotToneDetectorSpecModel>(native).Threshold); }
    internal static float OcaPilotToneDetectorSpec_GetFrequency(OcaPilotToneDetectorSpec* native) { return NativeRecords.Of<OcaPilotToneDetectorSpecModel>(native).Frequency; }
    internal static uint OcaPilotToneDetectorSpec_GetPollInterval(OcaPilotToneDetectorSpec* native) { return NativeRecords.Of<OcaPilotToneDetectorSpecModel>(native).PollInterval; }
    internal static bool OcaPilotToneDetectorSpec_Equals(OcaPilotToneDetectorSpec* lhs, OcaPilotToneDetectorSpec* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void OcaPilotToneDetectorSpec_Serialize(OcaPilotToneDetectorSpec* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Worker
{
    public sealed partial class OcaPilotToneDetectorSpec
    {
        ~OcaPilotToneDetectorSpec()
        {
            Dispose(false);
        }

        internal unsafe OcaPilotToneDetectorSpec(global::OcaPilotToneDetectorSpec* value)
        {
            m_native = value;
        }

        private unsafe OcaPilotToneDetectorSpec(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Rebuilds the native block and its model from the serialized state.
            m_native = NativeRecords.FromStream<global::OcaPilotToneDetectorSpec, OcaPilotToneDetectorSpecModel>(info);
        }
    }
}

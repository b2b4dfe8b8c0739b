/*
 * Backs the managed OcaDelayValue with a struct carrying one IntPtr Model, paired with
 * OcaDelayValueModel, which holds a float delay and a one-byte unit. The static Native functions
 * build, copy, read, compare, write and destroy these blocks through NativeRecords. The managed
 * partial class either adopts an existing block pointer or rebuilds one from serialization data,
 * and its finalizer goes through Dispose(false).
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Worker.OcaDelayValue.</summary>
internal struct OcaDelayValue
{
    internal IntPtr Model;
}

/// <summary>
/// The byte base type keeps a unit within 0 to 255. No members are named, so units are handled as
/// raw numbers cast to this type.
/// </summary>
internal enum OcaDelayUnit : byte
{
}

/// <summary>OcaDelayValue: DelayValue (float32), DelayUnit (uint8 enum).</summary>
internal sealed class OcaDelayValueModel : NativeRecord
{
    internal float DelayValue;
    internal OcaDelayUnit DelayUnit;

    /// <summary>
    /// Field order here is the wire order: the delay float first, then the unit. The same method
    /// serves both reading and writing because each field is passed by ref.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.F32(ref DelayValue);
        io.Enum(ref DelayUnit);
    }
}

internal static unsafe partial class Native
{
    internal static OcaDelayValue* OcaDelayValue_Construct(OcaDelayValue* block, OcaDelayValue* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// Builds a fresh model from the two arguments and hands it to NativeRecords.Make with the
    /// caller's block. The overload above instead goes through NativeRecords.Copy from another
    /// block.
    /// </summary>
    internal static OcaDelayValue* OcaDelayValue_Construct(OcaDelayValue* block, float delayValue, OcaDelayUnit delayUnit) { return NativeRecords.Make<OcaDelayValue>(block, new OcaDelayValueModel { DelayValue = delayValue, DelayUnit = delayUnit }); }
    internal static void OcaDelayValue_Destruct(OcaDelayValue* native) { NativeRecords.Destroy(native); }
    internal static float OcaDelayValue_GetDelayValue(OcaDelayValue* native) { return NativeRecords.Of<OcaDelayValueModel>(native).DelayValue; }
    internal static OcaDelayUnit OcaDelayValue_GetDelayUnit(OcaDelayValue* native) { return NativeRecords.Of<OcaDelayValueModel>(native).DelayUnit; }
    internal static bool OcaDelayValue_Equal(OcaDelayValue* lhs, OcaDelayValue* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void OcaDelayValue_GetObjectData(OcaDelayValue* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Worker
{
    public sealed partial class OcaDelayValue
    {
        ~OcaDelayValue()
        {
            Dispose(false);
        }

        internal unsafe OcaDelayValue(global::OcaDelayValue* value)
        {
            m_native = value;
        }

        /// <summary>
        /// Deserialization constructor in the ISerializable shape: NativeRecords.FromStream
        /// rebuilds the block from info and is told the model type to decode.
        /// </summary>
        private unsafe OcaDelayValue(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaDelayValue, OcaDelayValueModel>(info);
        }
    }
}

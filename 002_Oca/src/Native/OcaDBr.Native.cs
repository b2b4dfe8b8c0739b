/*
 * Holds a relative level as Value and Ref floats in a NativeRecord model reached from the native
 * block through a GCHandle. Equality compares the encoded fields, while the four ordering
 * functions compare only the sum Value + Ref, so two values can be unequal yet neither less nor
 * greater.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Worker.OcaDBr.</summary>
internal struct OcaDBr
{
    internal IntPtr Model;
}

/// <summary>OcaDBr: Value (OcaDB) relative to Ref (OcaDBz), both float32.</summary>
internal sealed class OcaDBrModel : NativeRecord
{
    internal float Value, Ref;

    internal float ActualLevel
    {
        // For example Value 3 with Ref -10 gives an actual level of -7.
        get { return Value + Ref; }
    }

    internal override void Io(Ocp1Io io)
    {
        // Value is encoded before Ref; Io uses this order for both writing and reading.
        io.F32(ref Value);
        io.F32(ref Ref);
    }
}

/// <summary>Ordering compares the actual level (Value + Ref).</summary>
internal static unsafe partial class Native
{
    internal static OcaDBr* OcaDBr_Construct(OcaDBr* block, OcaDBr* source) { return NativeRecords.Copy(block, source); }
    internal static OcaDBr* OcaDBr_Construct(OcaDBr* block, float value, float @ref) { return NativeRecords.Make<OcaDBr>(block, new OcaDBrModel { Value = value, Ref = @ref }); }
    internal static void OcaDBr_Destruct(OcaDBr* native) { NativeRecords.Destroy(native); }
    internal static float OcaDBr_GetValue(OcaDBr* native) { return NativeRecords.Of<OcaDBrModel>(native).Value; }
    internal static float OcaDBr_GetRef(OcaDBr* native) { return NativeRecords.Of<OcaDBrModel>(native).Ref; }
    internal static float OcaDBr_GetActualLevel(OcaDBr* native) { return NativeRecords.Of<OcaDBrModel>(native).ActualLevel; }
    /// <summary>
    /// Value 3, Ref -10 and Value -7, Ref 0 are not equal, though both have level -7 and so compare
    /// as neither less nor greater.
    /// </summary>
    internal static bool OcaDBr_Equal(OcaDBr* lhs, OcaDBr* rhs) { return NativeRecords.Equal(lhs, rhs); }
    /// <summary>
    /// A NaN sum on either side makes all four comparisons false.
    /// </summary>
    internal static bool OcaDBr_Less(OcaDBr* lhs, OcaDBr* rhs) { return OcaDBr_GetActualLevel(lhs) < OcaDBr_GetActualLevel(rhs); }
    internal static bool OcaDBr_LessEqual(OcaDBr* lhs, OcaDBr* rhs) { return OcaDBr_GetActualLevel(lhs) <= OcaDBr_GetActualLevel(rhs); }
    internal static bool OcaDBr_Greater(OcaDBr* lhs, OcaDBr* rhs) { return OcaDBr_GetActualLevel(lhs) > OcaDBr_GetActualLevel(rhs); }
    internal static bool OcaDBr_GreaterEqual(OcaDBr* lhs, OcaDBr* rhs) { return OcaDBr_GetActualLevel(lhs) >= OcaDBr_GetActualLevel(rhs); }
    internal static void OcaDBr_GetObjectData(OcaDBr* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Worker
{
    public sealed partial class OcaDBr
    {
        ~OcaDBr()
        {
            Dispose(false);
        }

        internal unsafe OcaDBr(global::OcaDBr* value)
        {
            m_native = value;
        }

        private unsafe OcaDBr(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Null info throws ArgumentNullException, and malformed stream bytes throw
            // FormatException from Ocp1Io during decoding.
            m_native = NativeRecords.FromStream<global::OcaDBr, OcaDBrModel>(info);
        }
    }
}

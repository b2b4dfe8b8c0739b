/*
 * Ties a library parameter set identifier to the object number of the block it targets.
 * OcaLibParamSetAssignmentModel encodes the nested OcaLibVolIdentifierModel record followed by the
 * uint32 target. The Module1 functions fkh to fkl, plus fri and frj for the getters, create, read,
 * compare, write and destroy these blocks through NativeRecords. The managed class can be rebuilt
 * from serialization info and finalizes through Dispose(false).
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Library.OcaLibParamSetAssignment.</summary>
internal struct OcaLibParamSetAssignment
{
    internal IntPtr Model;
}

/// <summary>OcaLibParamSetAssignment: ParamSetIdentifier (OcaLibVolIdentifier), TargetBlockONo (uint32).</summary>
internal sealed class OcaLibParamSetAssignmentModel : NativeRecord
{
    /// <summary>
    /// Starts as an empty identifier model, so an assignment made without one still holds a record
    /// for io.Rec.
    /// </summary>
    internal OcaLibVolIdentifierModel ParamSetIdentifier = new OcaLibVolIdentifierModel();
    internal uint TargetBlockONo;

    /// <summary>
    /// Encodes the nested identifier first, as library and ID in two uint32 values, then the target
    /// object number: twelve bytes in all.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.Rec(ref ParamSetIdentifier);
        io.U32(ref TargetBlockONo);
    }
}

internal unsafe partial class Module1
{
    internal static OcaLibParamSetAssignment* fkh(OcaLibParamSetAssignment* block, OcaLibParamSetAssignment* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// The identifier block's model is fetched with NativeRecords.Of and stored in the new
    /// assignment model.
    /// </summary>
    internal static OcaLibParamSetAssignment* fkh(OcaLibParamSetAssignment* block, OcaLibVolIdentifier* paramSetIdentifier, uint targetBlockONo) { return NativeRecords.Make<OcaLibParamSetAssignment>(block, new OcaLibParamSetAssignmentModel { ParamSetIdentifier = NativeRecords.Of<OcaLibVolIdentifierModel>(paramSetIdentifier), TargetBlockONo = targetBlockONo }); }
    internal static void fki(OcaLibParamSetAssignment* native) { NativeRecords.Destroy(native); }
    /// <summary>
    /// Returns a new OcaLibVolIdentifier block wrapped around the stored identifier model by
    /// NativeRecords.New.
    /// </summary>
    internal static OcaLibVolIdentifier* fri(OcaLibParamSetAssignment* native) { return NativeRecords.New<OcaLibVolIdentifier>(NativeRecords.Of<OcaLibParamSetAssignmentModel>(native).ParamSetIdentifier); }
    internal static uint frj(OcaLibParamSetAssignment* native) { return NativeRecords.Of<OcaLibParamSetAssignmentModel>(native).TargetBlockONo; }
    internal static bool fkk(OcaLibParamSetAssignment* lhs, OcaLibParamSetAssignment* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void fkl(OcaLibParamSetAssignment* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Library
{
    unsafe public sealed partial class OcaLibParamSetAssignment
    {
        ~OcaLibParamSetAssignment()
        {
            Dispose(false);
        }

        /// <summary>
        /// Deserialization constructor in the ISerializable shape: NativeRecords.FromStream decodes
        /// an OcaLibParamSetAssignmentModel from info.
        /// </summary>
        private unsafe OcaLibParamSetAssignment(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaLibParamSetAssignment, OcaLibParamSetAssignmentModel>(info);
        }
    }
}

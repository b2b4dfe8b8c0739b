/*
 * Pairs a class ID's fields with a class version in a NativeRecord model reached from the native
 * block through a GCHandle. NativeMethods constructs, reads, compares, destroys and serializes
 * these blocks, converting the fields from and to OcaClassID blocks.
 */
using System;

/// <summary>Native OcaClassIdentification; its model is a <see cref="ClassIdentificationModel"/>.</summary>
internal struct OcaClassIdentification
{
    internal IntPtr Model;
}

internal sealed class ClassIdentificationModel : NativeRecord
{
    internal ushort[] ClassID = new ushort[0];
    internal ushort ClassVersion;

    internal override void Io(Ocp1Io io)
    {
        // Encoded as a uint16 count followed by each field as uint16, then the version.
        io.List(ref ClassID, (x, a, i) => x.U16(ref a[i]));
        io.U16(ref ClassVersion);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaClassIdentification* ConstructClassIdentification(OcaClassIdentification* block, OcaClassIdentification* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// The model keeps the OcaClassID's pinned array itself, so the two share one set of fields.
    /// </summary>
    internal static OcaClassIdentification* ConstructClassIdentification(OcaClassIdentification* block, OcaClassID* classID, ushort classVersion) { return NativeRecords.Make<OcaClassIdentification>(block, new ClassIdentificationModel { ClassID = OcaClassID.Of(classID), ClassVersion = classVersion }); }
    /// <summary>
    /// The returned block pins the model's array rather than a copy.
    /// </summary>
    internal static OcaClassID* GetClassIdentificationClassID(OcaClassIdentification* value) { return OcaClassID.New(NativeRecords.Of<ClassIdentificationModel>(value).ClassID); }
    internal static ushort GetClassIdentificationClassVersion(OcaClassIdentification* value) { return NativeRecords.Of<ClassIdentificationModel>(value).ClassVersion; }
    /// <summary>
    /// Two identifications are equal only when fields and version encode to the same bytes.
    /// </summary>
    internal static bool ClassIdentificationEquals(OcaClassIdentification* lhs, OcaClassIdentification* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void DestroyClassIdentification(OcaClassIdentification* value) { NativeRecords.Destroy(value); }
    internal static void SerializeClassIdentification(OcaClassIdentification* value, byte** destination, IOcaWriter* writer) { IOcaWriter.Of(writer).AddRange(NativeRecords.Of<ClassIdentificationModel>(value).Encode()); }
}

namespace Oca.Occ.DataTypes.Framework
{
    public sealed partial class OcaClassIdentification
    {
        private unsafe OcaClassIdentification(global::OcaClassIdentification* value)
        {
            m_native = value;
        }

        ~OcaClassIdentification()
        {
            Dispose(false);
        }
    }
}

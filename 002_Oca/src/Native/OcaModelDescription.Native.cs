/*
 * Provides the native side of the management OcaModelDescription, three strings giving the
 * manufacturer, the model name and its version. NativeModule builds a block from three OcaString
 * pointers or by copying another block. It returns each field as an OcaString, compares and
 * destroys blocks, and writes a block through NativeRecords.Write. The managed class wraps the
 * pointer, its serialization constructor rebuilds the block with NativeRecords.FromStream, and its
 * finalizer calls Dispose(false).
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Management.OcaModelDescription.</summary>
internal struct OcaModelDescription
{
    internal IntPtr Model;
}

/// <summary>OcaModelDescription: Manufacturer, Name, Version (OcaString).</summary>
internal sealed class OcaModelDescriptionModel : NativeRecord
{
    /// <summary>
    /// All three fields start as empty strings, so an unset field still has a non-null string to
    /// encode.
    /// </summary>
    internal string Manufacturer = string.Empty;
    internal string Name = string.Empty;
    internal string Version = string.Empty;

    /// <summary>
    /// The order of these calls is the wire order: manufacturer, then name, then version.
    /// Reordering them would swap the fields in encoded data.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.Str(ref Manufacturer);
        io.Str(ref Name);
        io.Str(ref Version);
    }
}

internal static unsafe partial class NativeModule
{
    internal static OcaModelDescription* ModelDescriptionConstruct(OcaModelDescription* block, OcaModelDescription* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// Each OcaString argument is turned into a managed string with NativeRecords.Str before the
    /// model is attached to the block.
    /// </summary>
    internal static OcaModelDescription* ModelDescriptionConstruct(OcaModelDescription* block, OcaString* manufacturer, OcaString* name, OcaString* version) { return NativeRecords.Make<OcaModelDescription>(block, new OcaModelDescriptionModel { Manufacturer = NativeRecords.Str(manufacturer), Name = NativeRecords.Str(name), Version = NativeRecords.Str(version) }); }
    internal static void ModelDescriptionDestroy(OcaModelDescription* native) { NativeRecords.Destroy(native); }
    /// <summary>
    /// Each getter passes one model field to NativeRecords.NewStr and returns the OcaString pointer
    /// it gets back.
    /// </summary>
    internal static OcaString* ModelDescriptionGetManufacturer(OcaModelDescription* native) { return NativeRecords.NewStr(NativeRecords.Of<OcaModelDescriptionModel>(native).Manufacturer); }
    internal static OcaString* ModelDescriptionGetName(OcaModelDescription* native) { return NativeRecords.NewStr(NativeRecords.Of<OcaModelDescriptionModel>(native).Name); }
    internal static OcaString* ModelDescriptionGetVersion(OcaModelDescription* native) { return NativeRecords.NewStr(NativeRecords.Of<OcaModelDescriptionModel>(native).Version); }
    internal static bool ModelDescriptionEqual(OcaModelDescription* lhs, OcaModelDescription* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void ModelDescriptionSerialize(OcaModelDescription* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Management
{
    public sealed partial class OcaModelDescription
    {
        ~OcaModelDescription()
        {
            Dispose(false);
        }

        internal unsafe OcaModelDescription(global::OcaModelDescription* value)
        {
            m_native = value;
        }

        private unsafe OcaModelDescription(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaModelDescription, OcaModelDescriptionModel>(info);
        }
    }
}

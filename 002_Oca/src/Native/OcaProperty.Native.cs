/*
 * Defines the models of a property descriptor and of a property, which nests a descriptor after
 * its object number. Each native struct exposes an __Internal class that creates, copies, reads,
 * compares, destroys and serializes the blocks carrying its model. Getters that return IDs or
 * descriptors make new blocks from the nested models. GetObjectData appends the model's own Encode
 * output to the writer's byte list, ignoring the destination.
 */
using System;

/// <summary>Model of an OcaPropertyDescriptor (OCP.1: PropertyID, BaseDataType as uint8, getter and setter method IDs).</summary>
internal sealed class PropertyDescriptorModel : NativeRecord
{
    /// <summary>
    /// The property ID and both method IDs use LevelIndexModel, so each of them encodes as a
    /// definition level followed by an index.
    /// </summary>
    internal LevelIndexModel PropertyID = new LevelIndexModel();
    internal OcaBaseDataType BaseDataType;
    internal LevelIndexModel GetterMethodID = new LevelIndexModel();
    internal LevelIndexModel SetterMethodID = new LevelIndexModel();

    internal override void Io(Ocp1Io io)
    {
        // The field order here is the wire order: property ID, data type, getter, then setter.
        io.Rec(ref PropertyID);
        io.Enum(ref BaseDataType);
        io.Rec(ref GetterMethodID);
        io.Rec(ref SetterMethodID);
    }
}

/// <summary>Model of an OcaProperty (OCP.1: ONo as uint32, then the descriptor).</summary>
internal sealed class PropertyModel : NativeRecord
{
    internal uint ONo;
    /// <summary>
    /// Because the descriptor is nested, encoding a property writes the object number and then all
    /// of the descriptor's fields.
    /// </summary>
    internal PropertyDescriptorModel Descriptor = new PropertyDescriptorModel();

    internal override void Io(Ocp1Io io)
    {
        io.U32(ref ONo);
        io.Rec(ref Descriptor);
    }
}

internal unsafe struct OcaPropertyDescriptor
{
    internal IntPtr Model;

    internal static class __Internal
    {
        /// <summary>
        /// Shortens each function below to a single read of the attached model.
        /// </summary>
        private static PropertyDescriptorModel M(OcaPropertyDescriptor* value) { return NativeRecords.Of<PropertyDescriptorModel>(value); }

        internal static OcaPropertyDescriptor* CreateCopy(OcaPropertyDescriptor* block, OcaPropertyDescriptor* source) { return NativeRecords.Copy(block, source); }
        internal static OcaPropertyDescriptor* Create(OcaPropertyDescriptor* block, OcaPropertyID* propertyID, OcaBaseDataType baseDataType, OcaMethodID* getter, OcaMethodID* setter)
        {
            // The property ID and both method IDs are read from their blocks as LevelIndexModel
            // records.
            return NativeRecords.Make<OcaPropertyDescriptor>(block, new PropertyDescriptorModel { PropertyID = NativeRecords.Of<LevelIndexModel>(propertyID), BaseDataType = baseDataType, GetterMethodID = NativeRecords.Of<LevelIndexModel>(getter), SetterMethodID = NativeRecords.Of<LevelIndexModel>(setter) });
        }
        /// <summary>
        /// Returns a new block on each call, which the caller must destroy.
        /// </summary>
        internal static OcaPropertyID* GetPropertyID(OcaPropertyDescriptor* value) { return NativeRecords.New<OcaPropertyID>(M(value).PropertyID); }
        internal static OcaBaseDataType GetBaseDataType(OcaPropertyDescriptor* value) { return M(value).BaseDataType; }
        internal static OcaMethodID* GetGetterMethodID(OcaPropertyDescriptor* value) { return NativeRecords.New<OcaMethodID>(M(value).GetterMethodID); }
        internal static OcaMethodID* GetSetterMethodID(OcaPropertyDescriptor* value) { return NativeRecords.New<OcaMethodID>(M(value).SetterMethodID); }
        internal static bool op_Equal(OcaPropertyDescriptor* lhs, OcaPropertyDescriptor* rhs) { return NativeRecords.Equal(lhs, rhs); }
        internal static void __nativeFinalizer(OcaPropertyDescriptor* value) { NativeRecords.Destroy(value); }
        /// <summary>
        /// Serializes the descriptor by appending Encode's bytes straight to the writer's list.
        /// </summary>
        internal static void GetObjectData(OcaPropertyDescriptor* value, byte** destination, IOcaWriter* writer) { IOcaWriter.Of(writer).AddRange(M(value).Encode()); }
    }
}

internal unsafe struct OcaProperty
{
    internal IntPtr Model;

    internal static class __Internal
    {
        private static PropertyModel M(OcaProperty* value) { return NativeRecords.Of<PropertyModel>(value); }

        internal static OcaProperty* CreateCopy(OcaProperty* block, OcaProperty* source) { return NativeRecords.Copy(block, source); }
        /// <summary>
        /// The descriptor's model is read from the block passed in and stored in the new property
        /// model.
        /// </summary>
        internal static OcaProperty* Create(OcaProperty* block, uint oNo, OcaPropertyDescriptor* descriptor) { return NativeRecords.Make<OcaProperty>(block, new PropertyModel { ONo = oNo, Descriptor = NativeRecords.Of<PropertyDescriptorModel>(descriptor) }); }
        internal static uint GetONo(OcaProperty* value) { return M(value).ONo; }
        /// <summary>
        /// Makes a new descriptor block from the nested model, which the caller has to free.
        /// </summary>
        internal static OcaPropertyDescriptor* GetDescriptor(OcaProperty* value) { return NativeRecords.New<OcaPropertyDescriptor>(M(value).Descriptor); }
        internal static bool op_Equal(OcaProperty* lhs, OcaProperty* rhs) { return NativeRecords.Equal(lhs, rhs); }
        internal static void __nativeFinalizer(OcaProperty* value) { NativeRecords.Destroy(value); }
        internal static void GetObjectData(OcaProperty* value, byte** destination, IOcaWriter* writer) { IOcaWriter.Of(writer).AddRange(M(value).Encode()); }
    }
}

namespace Oca.Occ.DataTypes.Framework
{
    public unsafe sealed partial class OcaPropertyDescriptor
    {
        private OcaPropertyDescriptor(global::OcaPropertyDescriptor* value)
        {
            m_native = value;
        }

        ~OcaPropertyDescriptor()
        {
            Dispose(false);
        }
    }

    public unsafe sealed partial class OcaProperty
    {
        private OcaProperty(global::OcaProperty* value)
        {
            m_native = value;
        }

        ~OcaProperty()
        {
            Dispose(false);
        }
    }
}

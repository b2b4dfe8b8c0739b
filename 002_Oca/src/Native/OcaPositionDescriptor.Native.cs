/*
 * Holds a position descriptor with its coordinate system and field flags stored directly in the
 * native struct, and its float values as a pinned array attached to the block. Unlike the record
 * types, it is encoded field by field in gbk, not through a model's Io. Compare orders by
 * coordinate system, then field flags, then the values in turn, and all five comparison functions
 * use it. The copy function clones the array so that two descriptors never share values. gbd hands
 * out a raw pointer into that pinned array.
 */
using System;
using System.Collections.Generic;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;

/// <summary>Native OcaPositionDescriptor: coordinate system, field flags, and as model the (pinned) six values.</summary>
internal struct OcaPositionDescriptor
{
    internal IntPtr Model;
    internal OcaPositionCoordinateSystem CoordinateSystem;
    internal OcaPositionDescriptorFieldFlags FieldFlags;

    internal static unsafe float[] Of(OcaPositionDescriptor* value)
    {
        return NativeHeap.Get<float[]>(value);
    }

    internal static unsafe OcaPositionDescriptor* Construct(OcaPositionDescriptor* block, OcaPositionCoordinateSystem coordinateSystem, OcaPositionDescriptorFieldFlags fieldFlags, float[] values)
    {
        // The array is attached pinned, and gbd relies on that when it hands out a float pointer
        // into it.
        NativeHeap.AttachPinned(block, values);
        block->CoordinateSystem = coordinateSystem;
        block->FieldFlags = fieldFlags;
        return block;
    }

    /// <summary>Orders by coordinate system, field flags, then the values in turn.</summary>
    internal static unsafe int Compare(OcaPositionDescriptor* l, OcaPositionDescriptor* r)
    {
        // Each step runs only while every earlier key is equal.
        int c = l->CoordinateSystem.CompareTo(r->CoordinateSystem);
        c = c != 0 ? c : l->FieldFlags.CompareTo(r->FieldFlags);
        float[] lv = Of(l), rv = Of(r);
        // The loop stops at the first difference or at the end of the shorter array. [1,2] against
        // [1,3] gives -1, while [1,2] against [1,2,5] gives 0, because the length is not compared.
        for (int i = 0; c == 0 && i < Math.Min(lv.Length, rv.Length); i++)
        {
            c = lv[i].CompareTo(rv[i]);
        }
        return c;
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// The cloned array lets the new descriptor's values change without touching the source's
    /// values.
    /// </summary>
    internal static OcaPositionDescriptor* fkc(OcaPositionDescriptor* block, OcaPositionDescriptor* source) { return OcaPositionDescriptor.Construct(block, source->CoordinateSystem, source->FieldFlags, (float[])OcaPositionDescriptor.Of(source).Clone()); }
    internal static void fkd(OcaPositionDescriptor* value) { NativeHeap.Detach(value); }
    internal static OcaPositionCoordinateSystem gbb(OcaPositionDescriptor* value) { return value->CoordinateSystem; }
    internal static OcaPositionDescriptorFieldFlags gbc(OcaPositionDescriptor* value) { return value->FieldFlags; }
    /// <summary>
    /// The pointer is only valid while the array stays attached to this block.
    /// </summary>
    internal static float* gbd(OcaPositionDescriptor* value) { return (float*)NativeHeap.Address(value); }
    internal static bool gbe(OcaPositionDescriptor* lhs, OcaPositionDescriptor* rhs) { return OcaPositionDescriptor.Compare(lhs, rhs) == 0; }
    internal static bool gbf(OcaPositionDescriptor* lhs, OcaPositionDescriptor* rhs) { return OcaPositionDescriptor.Compare(lhs, rhs) < 0; }
    internal static bool gbg(OcaPositionDescriptor* lhs, OcaPositionDescriptor* rhs) { return OcaPositionDescriptor.Compare(lhs, rhs) <= 0; }
    internal static bool gbh(OcaPositionDescriptor* lhs, OcaPositionDescriptor* rhs) { return OcaPositionDescriptor.Compare(lhs, rhs) > 0; }
    internal static bool gbi(OcaPositionDescriptor* lhs, OcaPositionDescriptor* rhs) { return OcaPositionDescriptor.Compare(lhs, rhs) >= 0; }

    /// <summary>OCP.1: coordinate system (uint8), field flags (uint16), six float32 values.</summary>
    internal static void gbk(OcaPositionDescriptor* value, byte** destination, IOcaWriter* writer)
    {
        // Bytes are appended to the writer's list, and the destination parameter is not read here.
        List<byte> d = IOcaWriter.Of(writer);
        Ocp1Codec.WriteUint8(d, (byte)value->CoordinateSystem);
        Ocp1Codec.WriteUint16(d, (ushort)value->FieldFlags);
        // Every element of the array is written, with no count in front.
        foreach (float f in OcaPositionDescriptor.Of(value))
        {
            Ocp1Codec.WriteFloat32(d, f);
        }
    }
}

namespace Oca.Occ.DataTypes.Framework
{
    public sealed partial class OcaPositionDescriptor
    {
        public unsafe OcaPositionDescriptor(OcaPositionCoordinateSystem coordinateSystem, OcaPositionDescriptorFieldFlags fieldFlags, params OcaFloat32[] values)
        {
            // Null is rejected before CheckConstructorArguments and before the conversion, which
            // would otherwise get a null array.
            if (null == values)
            {
                throw new ArgumentNullException("values");
            }
            CheckConstructorArguments(coordinateSystem, fieldFlags, values);
            // Each OcaFloat32 is narrowed to float before the array is attached pinned.
            m_native = global::OcaPositionDescriptor.Construct((global::OcaPositionDescriptor*)Module1.@new(40), coordinateSystem, fieldFlags, Array.ConvertAll(values, v => (float)v));
        }

        private unsafe OcaPositionDescriptor(global::OcaPositionDescriptor* value)
        {
            m_native = value;
        }

        ~OcaPositionDescriptor()
        {
            Dispose(false);
        }
    }
}

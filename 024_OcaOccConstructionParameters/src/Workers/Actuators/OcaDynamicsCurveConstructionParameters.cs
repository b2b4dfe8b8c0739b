/*
 * Exposes the bounds of a native dynamics-curve construction-parameter object as managed
 * properties. Scalar bounds are read and written through one native field each. The threshold,
 * slope and knee bounds are native float lists that can only be read: each get copies the list
 * through OcaDBzListConverter or OcaFloat32ListConverter into a new read-only collection.
 * Constructors, KeepAlive calls and pointer conversions follow the same pattern as the other
 * construction-parameter wrappers here.
 */
namespace Oca.Occ.ConstructionParameters.Workers.Actuators;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Oca.Occ.ConstructionParameters.Workers;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Worker;
using Oca.Occ.DataTypes.Helpers;

using DynamicsCurveClass = global::OcaDynamicsCurveConstructionParameters;
using RootClass = global::OcaRootConstructionParameters;

[Serializable()]
public class OcaDynamicsCurveConstructionParameters : OcaActuatorConstructionParameters
{
    protected OcaDynamicsCurveConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
    {
    }

    /// <summary>
    /// Called by the void* conversion with the pointer it was given; Create's result becomes
    /// Native.
    /// </summary>
    private protected unsafe OcaDynamicsCurveConstructionParameters(DynamicsCurveClass* native)
    {
        Native = (RootClass*)DynamicsCurveClass.Create(native);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// A null source throws before any native object is created.
    /// </summary>
    public unsafe OcaDynamicsCurveConstructionParameters(OcaDynamicsCurveConstructionParameters source)
    {
        if (source is null)
        {
            throw new ArgumentNullException(nameof(source));
        }

        Native = (RootClass*)DynamicsCurveClass.Create((DynamicsCurveClass*)source.Native);
        GC.KeepAlive(source);
        GC.KeepAlive(this);
    }

    public unsafe OcaDynamicsCurveConstructionParameters()
    {
        Native = (RootClass*)DynamicsCurveClass.Create();
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Segment-count bounds are stored as native bytes and converted through OcaUint8.
    /// </summary>
    public unsafe OcaUint8 MinNSegments
    {
        get {
            byte value = ((DynamicsCurveClass*)Native)->minNSegments;
            OcaUint8 result = (OcaUint8)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsCurveClass*)Native)->minNSegments = (byte)value;
            GC.KeepAlive(this);
        }
    }

    public unsafe OcaUint8 MaxNSegments
    {
        get {
            byte value = ((DynamicsCurveClass*)Native)->maxNSegments;
            OcaUint8 result = (OcaUint8)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsCurveClass*)Native)->maxNSegments = (byte)value;
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// No setter: each read builds a fresh collection, so later changes to the native list do not
    /// show up in a collection already returned.
    /// </summary>
    public unsafe ReadOnlyCollection<OcaDBz> MinThreshold
    {
        get {
            // The list is a field inside the native object, so its address is taken in place and
            // handed to the converter.
            ReadOnlyCollection<OcaDBz> result = OcaDBzListConverter.ConvertNativeToManaged(&((DynamicsCurveClass*)Native)->minThreshold);
            GC.KeepAlive(this);
            return result;
        }
    }

    public unsafe ReadOnlyCollection<OcaDBz> MaxThreshold
    {
        get {
            ReadOnlyCollection<OcaDBz> result = OcaDBzListConverter.ConvertNativeToManaged(&((DynamicsCurveClass*)Native)->maxThreshold);
            GC.KeepAlive(this);
            return result;
        }
    }

    /// <summary>
    /// Slope lists carry plain floats and go through the OcaFloat32 converter instead.
    /// </summary>
    public unsafe ReadOnlyCollection<OcaFloat32> MinSlope
    {
        get {
            ReadOnlyCollection<OcaFloat32> result = OcaFloat32ListConverter.ConvertNativeToManaged(&((DynamicsCurveClass*)Native)->minSlope);
            GC.KeepAlive(this);
            return result;
        }
    }

    public unsafe ReadOnlyCollection<OcaFloat32> MaxSlope
    {
        get {
            ReadOnlyCollection<OcaFloat32> result = OcaFloat32ListConverter.ConvertNativeToManaged(&((DynamicsCurveClass*)Native)->maxSlope);
            GC.KeepAlive(this);
            return result;
        }
    }

    /// <summary>
    /// Knee-parameter lists use the same OcaFloat32 conversion as the slopes.
    /// </summary>
    public unsafe ReadOnlyCollection<OcaFloat32> MinKneeParameter
    {
        get {
            ReadOnlyCollection<OcaFloat32> result = OcaFloat32ListConverter.ConvertNativeToManaged(&((DynamicsCurveClass*)Native)->minKneeParameter);
            GC.KeepAlive(this);
            return result;
        }
    }

    public unsafe ReadOnlyCollection<OcaFloat32> MaxKneeParameter
    {
        get {
            ReadOnlyCollection<OcaFloat32> result = OcaFloat32ListConverter.ConvertNativeToManaged(&((DynamicsCurveClass*)Native)->maxKneeParameter);
            GC.KeepAlive(this);
            return result;
        }
    }

    /// <summary>
    /// Floor and ceiling bounds are scalar OcaDB values with getters and setters, unlike the lists
    /// above.
    /// </summary>
    public unsafe OcaDB MinDynamicGainFloor
    {
        get {
            float value = ((DynamicsCurveClass*)Native)->minDynamicGainFloor;
            OcaDB result = (OcaDB)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsCurveClass*)Native)->minDynamicGainFloor = (float)value;
            GC.KeepAlive(this);
        }
    }

    public unsafe OcaDB MaxDynamicGainFloor
    {
        get {
            float value = ((DynamicsCurveClass*)Native)->maxDynamicGainFloor;
            OcaDB result = (OcaDB)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsCurveClass*)Native)->maxDynamicGainFloor = (float)value;
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Ceiling bounds follow the floor bounds' pattern; neither setter compares min with max.
    /// </summary>
    public unsafe OcaDB MinDynamicGainCeiling
    {
        get {
            float value = ((DynamicsCurveClass*)Native)->minDynamicGainCeiling;
            OcaDB result = (OcaDB)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsCurveClass*)Native)->minDynamicGainCeiling = (float)value;
            GC.KeepAlive(this);
        }
    }

    public unsafe OcaDB MaxDynamicGainCeiling
    {
        get {
            float value = ((DynamicsCurveClass*)Native)->maxDynamicGainCeiling;
            OcaDB result = (OcaDB)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsCurveClass*)Native)->maxDynamicGainCeiling = (float)value;
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Joins scalar hashes, order-sensitive list hashes from HashOf and the base hash by XOR.
    /// </summary>
    public override int GetHashCode()
    {
        // Each list getter rebuilds its collection, so one hash call copies all six native lists.
        int result = MinNSegments.GetHashCode() ^ MaxNSegments.GetHashCode() ^ HashOf(MinThreshold) ^ HashOf(MaxThreshold) ^ HashOf(MinSlope) ^
          HashOf(MaxSlope) ^ HashOf(MinKneeParameter) ^ HashOf(MaxKneeParameter) ^ MinDynamicGainFloor.GetHashCode() ^ MaxDynamicGainFloor.GetHashCode() ^
          MinDynamicGainCeiling.GetHashCode() ^ MaxDynamicGainCeiling.GetHashCode() ^ base.GetHashCode();
        GC.KeepAlive(this);
        return result;
    }

    /// <summary>
    /// Seeds with the count so lists of different lengths tend to differ, then folds in each
    /// element in order; an empty list hashes to 0.
    /// </summary>
    private static int HashOf<T>(ReadOnlyCollection<T> items)
    {
        int hash = items.Count;
        foreach (T item in items)
        {
            // For two elements with hashes a and b: start at 2, then 2*31+a, then (62+a)*31+b;
            // unchecked keeps overflow wrapping even under a checked build setting.
            hash = unchecked(hash * 31 + EqualityComparer<T>.Default.GetHashCode(item));
        }

        return hash;
    }

    /// <summary>
    /// Returns Native cast to the curve type without creating a native object.
    /// </summary>
    internal unsafe DynamicsCurveClass* op_Implicit()
    {
        return (DynamicsCurveClass*)Native;
    }

    /// <summary>
    /// The pointer must refer to a native dynamics-curve object, because the cast is not checked.
    /// </summary>
    public static unsafe explicit operator OcaDynamicsCurveConstructionParameters(void* value)
    {
        return new OcaDynamicsCurveConstructionParameters((DynamicsCurveClass*)value);
    }
}

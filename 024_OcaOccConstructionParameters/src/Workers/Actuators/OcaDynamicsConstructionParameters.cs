/*
 * Exposes the minimum and maximum bounds of a native dynamics construction-parameter object as
 * managed properties. Each constructor gets a native object from a Create overload and keeps it in
 * the inherited Native field as a root-class pointer. Every accessor casts Native back to the
 * dynamics type and reads or writes one float field, converting through OcaFloat32, OcaDBz,
 * OcaTimeInterval or OcaDB. A GC.KeepAlive after each native access keeps the wrapper reachable
 * until that access is done. GetHashCode reads all eighteen properties, so it follows the current
 * native values.
 */
namespace Oca.Occ.ConstructionParameters.Workers.Actuators;

using System;

using Oca.Occ.ConstructionParameters.Workers;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Worker;

using DynamicsClass = global::OcaDynamicsConstructionParameters;
using RootClass = global::OcaRootConstructionParameters;

[Serializable()]
public class OcaDynamicsConstructionParameters : OcaActuatorConstructionParameters
{
    /// <summary>
    /// Serialization constructor; it only forwards info and context to the base class.
    /// </summary>
    protected OcaDynamicsConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
    {
    }

    /// <summary>
    /// Reached through the void* conversion; Create receives the given pointer and its result
    /// becomes Native.
    /// </summary>
    private protected unsafe OcaDynamicsConstructionParameters(DynamicsClass* native)
    {
        Native = (RootClass*)DynamicsClass.Create(native);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Builds a new native object from the one source wraps; a null source is rejected before any
    /// native call.
    /// </summary>
    public unsafe OcaDynamicsConstructionParameters(OcaDynamicsConstructionParameters source)
    {
        if (source is null)
        {
            throw new ArgumentNullException(nameof(source));
        }

        // Casting Native down assumes source was built by one of these constructors and so holds a
        // dynamics object.
        Native = (RootClass*)DynamicsClass.Create((DynamicsClass*)source.Native);
        GC.KeepAlive(source);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Parameterless Create supplies the native object this wrapper starts with.
    /// </summary>
    public unsafe OcaDynamicsConstructionParameters()
    {
        Native = (RootClass*)DynamicsClass.Create();
        GC.KeepAlive(this);
    }

    /// <summary>
    /// The getter copies the raw float first, converts it, and only then calls KeepAlive so the
    /// wrapper outlives the native read.
    /// </summary>
    public unsafe OcaFloat32 MinRatio
    {
        get {
            float value = ((DynamicsClass*)Native)->minRatio;
            OcaFloat32 result = (OcaFloat32)value;
            GC.KeepAlive(this);
            return result;
        }
        // Narrows value to float with an explicit cast and writes it straight into the native
        // field, with no comparison against MaxRatio.
        set {
            ((DynamicsClass*)Native)->minRatio = (float)value;
            GC.KeepAlive(this);
        }
    }

#pragma warning disable CA1721
    /// <summary>
    /// Upper bound paired with MinRatio; it has its own native field, so the two can be set
    /// independently.
    /// </summary>
    public unsafe OcaFloat32 MaxRatio
    {
        get {
            float value = ((DynamicsClass*)Native)->maxRatio;
            OcaFloat32 result = (OcaFloat32)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsClass*)Native)->maxRatio = (float)value;
            GC.KeepAlive(this);
        }
    }
#pragma warning restore CA1721

    /// <summary>
    /// Threshold bounds convert through OcaDBz over the same float storage used by the ratios.
    /// </summary>
    public unsafe OcaDBz MinThreshold
    {
        get {
            float value = ((DynamicsClass*)Native)->minThreshold;
            OcaDBz result = (OcaDBz)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsClass*)Native)->minThreshold = (float)value;
            GC.KeepAlive(this);
        }
    }

#pragma warning disable CA1721
    /// <summary>
    /// Paired with MinThreshold; neither setter compares the two values.
    /// </summary>
    public unsafe OcaDBz MaxThreshold
    {
        get {
            float value = ((DynamicsClass*)Native)->maxThreshold;
            OcaDBz result = (OcaDBz)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsClass*)Native)->maxThreshold = (float)value;
            GC.KeepAlive(this);
        }
    }
#pragma warning restore CA1721

    /// <summary>
    /// The attack, release and hold bounds below all convert through OcaTimeInterval with the same
    /// read-convert-KeepAlive pattern.
    /// </summary>
    public unsafe OcaTimeInterval MinAttackTime
    {
        get {
            float value = ((DynamicsClass*)Native)->minAttackTime;
            OcaTimeInterval result = (OcaTimeInterval)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsClass*)Native)->minAttackTime = (float)value;
            GC.KeepAlive(this);
        }
    }

#pragma warning disable CA1721
    /// <summary>
    /// Upper attack bound, written as a float just like MinAttackTime.
    /// </summary>
    public unsafe OcaTimeInterval MaxAttackTime
    {
        get {
            float value = ((DynamicsClass*)Native)->maxAttackTime;
            OcaTimeInterval result = (OcaTimeInterval)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsClass*)Native)->maxAttackTime = (float)value;
            GC.KeepAlive(this);
        }
    }
#pragma warning restore CA1721

    /// <summary>
    /// Lower release bound; its native field is separate from minAttackTime even though both use
    /// OcaTimeInterval.
    /// </summary>
    public unsafe OcaTimeInterval MinReleaseTime
    {
        get {
            float value = ((DynamicsClass*)Native)->minReleaseTime;
            OcaTimeInterval result = (OcaTimeInterval)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsClass*)Native)->minReleaseTime = (float)value;
            GC.KeepAlive(this);
        }
    }

#pragma warning disable CA1721
    /// <summary>
    /// Upper release bound, paired with MinReleaseTime.
    /// </summary>
    public unsafe OcaTimeInterval MaxReleaseTime
    {
        get {
            float value = ((DynamicsClass*)Native)->maxReleaseTime;
            OcaTimeInterval result = (OcaTimeInterval)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsClass*)Native)->maxReleaseTime = (float)value;
            GC.KeepAlive(this);
        }
    }
#pragma warning restore CA1721

    /// <summary>
    /// Hold-time bounds follow the same pattern; setting one leaves every other field unchanged.
    /// </summary>
    public unsafe OcaTimeInterval MinHoldTime
    {
        get {
            float value = ((DynamicsClass*)Native)->minHoldTime;
            OcaTimeInterval result = (OcaTimeInterval)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsClass*)Native)->minHoldTime = (float)value;
            GC.KeepAlive(this);
        }
    }

#pragma warning disable CA1721
    /// <summary>
    /// Upper hold bound, paired with MinHoldTime.
    /// </summary>
    public unsafe OcaTimeInterval MaxHoldTime
    {
        get {
            float value = ((DynamicsClass*)Native)->maxHoldTime;
            OcaTimeInterval result = (OcaTimeInterval)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsClass*)Native)->maxHoldTime = (float)value;
            GC.KeepAlive(this);
        }
    }
#pragma warning restore CA1721

    /// <summary>
    /// Gain ceiling and floor bounds convert through OcaDB rather than the OcaDBz used by the
    /// thresholds.
    /// </summary>
    public unsafe OcaDB MinDynamicGainCeiling
    {
        get {
            float value = ((DynamicsClass*)Native)->minDynamicGainCeiling;
            OcaDB result = (OcaDB)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsClass*)Native)->minDynamicGainCeiling = (float)value;
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Upper ceiling bound, paired with MinDynamicGainCeiling.
    /// </summary>
    public unsafe OcaDB MaxDynamicGainCeiling
    {
        get {
            float value = ((DynamicsClass*)Native)->maxDynamicGainCeiling;
            OcaDB result = (OcaDB)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsClass*)Native)->maxDynamicGainCeiling = (float)value;
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Lower floor bound; nothing here orders it against the ceiling bounds.
    /// </summary>
    public unsafe OcaDB MinDynamicGainFloor
    {
        get {
            float value = ((DynamicsClass*)Native)->minDynamicGainFloor;
            OcaDB result = (OcaDB)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsClass*)Native)->minDynamicGainFloor = (float)value;
            GC.KeepAlive(this);
        }
    }

#pragma warning disable CA1721
    /// <summary>
    /// Upper floor bound, paired with MinDynamicGainFloor.
    /// </summary>
    public unsafe OcaDB MaxDynamicGainFloor
    {
        get {
            float value = ((DynamicsClass*)Native)->maxDynamicGainFloor;
            OcaDB result = (OcaDB)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsClass*)Native)->maxDynamicGainFloor = (float)value;
            GC.KeepAlive(this);
        }
    }
#pragma warning restore CA1721

    /// <summary>
    /// Knee and slope bounds go back to OcaFloat32, the same conversion as the ratios.
    /// </summary>
    public unsafe OcaFloat32 MinKneeParameter
    {
        get {
            float value = ((DynamicsClass*)Native)->minKneeParameter;
            OcaFloat32 result = (OcaFloat32)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsClass*)Native)->minKneeParameter = (float)value;
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Upper knee bound, paired with MinKneeParameter.
    /// </summary>
    public unsafe OcaFloat32 MaxKneeParameter
    {
        get {
            float value = ((DynamicsClass*)Native)->maxKneeParameter;
            OcaFloat32 result = (OcaFloat32)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsClass*)Native)->maxKneeParameter = (float)value;
            GC.KeepAlive(this);
        }
    }

#pragma warning disable CA1721
    /// <summary>
    /// Lower slope bound; like every setter in this class, it writes the native field without a
    /// range check.
    /// </summary>
    public unsafe OcaFloat32 MinSlope
    {
        get {
            float value = ((DynamicsClass*)Native)->minSlope;
            OcaFloat32 result = (OcaFloat32)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsClass*)Native)->minSlope = (float)value;
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Upper slope bound, paired with MinSlope.
    /// </summary>
    public unsafe OcaFloat32 MaxSlope
    {
        get {
            float value = ((DynamicsClass*)Native)->maxSlope;
            OcaFloat32 result = (OcaFloat32)value;
            GC.KeepAlive(this);
            return result;
        }
        set {
            ((DynamicsClass*)Native)->maxSlope = (float)value;
            GC.KeepAlive(this);
        }
    }
#pragma warning restore CA1721

    /// <summary>
    /// Folds the hash of every property and the base hash together by XOR, so the result changes
    /// when the native fields it reads change.
    /// </summary>
    public override int GetHashCode()
    {
        // XOR ignores order and cancels equal terms: if MinRatio and MaxRatio are both 2, their
        // pair contributes 0, the same as when both are 7.
        int result = MinRatio.GetHashCode() ^ MaxRatio.GetHashCode() ^ MinThreshold.GetHashCode() ^ MaxThreshold.GetHashCode() ^ MinAttackTime.GetHashCode() ^ MaxAttackTime.GetHashCode() ^
          MinReleaseTime.GetHashCode() ^ MaxReleaseTime.GetHashCode() ^ MinHoldTime.GetHashCode() ^ MaxHoldTime.GetHashCode() ^ MinDynamicGainCeiling.GetHashCode() ^ MaxDynamicGainCeiling.GetHashCode() ^
          MinDynamicGainFloor.GetHashCode() ^ MaxDynamicGainFloor.GetHashCode() ^ MinKneeParameter.GetHashCode() ^ MaxKneeParameter.GetHashCode() ^ MinSlope.GetHashCode() ^ MaxSlope.GetHashCode() ^ base.GetHashCode();
        // Keeps the wrapper alive until the last property read has returned.
        GC.KeepAlive(this);
        return result;
    }

    /// <summary>
    /// Returns Native cast to the dynamics type; no new native object is made.
    /// </summary>
    internal unsafe DynamicsClass* op_Implicit()
    {
        return (DynamicsClass*)Native;
    }

    /// <summary>
    /// Passes the raw pointer to the private protected constructor, which calls Create with it; the
    /// cast is not checked.
    /// </summary>
    public static unsafe explicit operator OcaDynamicsConstructionParameters(void* value)
    {
        return new OcaDynamicsConstructionParameters((DynamicsClass*)value);
    }
}

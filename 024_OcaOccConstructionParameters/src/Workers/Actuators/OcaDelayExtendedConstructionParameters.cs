/*
 * Wraps a native delay-extended construction-parameter object in the managed
 * OcaDelayConstructionParameters hierarchy and adds no properties of its own. Every constructor
 * stores the pointer returned by a native Create overload in the inherited Native field, typed as
 * the root class, and the conversion members cast it back.
 */
namespace Oca.Occ.ConstructionParameters.Workers.Actuators;

using System;

using Oca.Occ.ConstructionParameters.Workers;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Worker;

using DelayExtendedClass = global::OcaDelayExtendedConstructionParameters;
using RootClass = global::OcaRootConstructionParameters;

[Serializable()]
public class OcaDelayExtendedConstructionParameters : OcaDelayConstructionParameters
{
    protected OcaDelayExtendedConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
    {
    }

    /// <summary>
    /// Used by the void* conversion below; Create receives the given pointer and its result becomes
    /// Native.
    /// </summary>
    private protected unsafe OcaDelayExtendedConstructionParameters(DelayExtendedClass* native)
    {
        Native = (RootClass*)DelayExtendedClass.Create(native);
        GC.KeepAlive(this);
    }

    public unsafe OcaDelayExtendedConstructionParameters(OcaDelayExtendedConstructionParameters source)
    {
        if (source is null)
        {
            throw new ArgumentNullException(nameof(source));
        }

        Native = (RootClass*)DelayExtendedClass.Create((DelayExtendedClass*)source.Native);
        // Keeps source reachable until Create has finished reading through its Native pointer.
        GC.KeepAlive(source);
        GC.KeepAlive(this);
    }

    public unsafe OcaDelayExtendedConstructionParameters()
    {
        Native = (RootClass*)DelayExtendedClass.Create();
        GC.KeepAlive(this);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    internal unsafe DelayExtendedClass* op_Implicit()
    {
        return (DelayExtendedClass*)Native;
    }

    /// <summary>
    /// The pointer must refer to a native delay-extended object, because the cast is not checked.
    /// </summary>
    public static unsafe explicit operator OcaDelayExtendedConstructionParameters(void* value)
    {
        return new OcaDelayExtendedConstructionParameters((DelayExtendedClass*)value);
    }
}

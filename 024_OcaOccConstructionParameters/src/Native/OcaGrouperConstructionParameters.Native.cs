/// <summary>
/// Holds grouper construction parameters. An agent base is followed by a bool flag and two unsigned
/// 16-bit limits. Visit walks the base and then the three fields in declaration order, and it is
/// registered through Kind. The NativeMethods entries initialise with that Kind, copy from a
/// source, and get or set each field directly.
/// </summary>
internal unsafe struct OcaGrouperConstructionParameters
{
    internal OcaAgentConstructionParameters Base;
    /// <summary>
    /// A single bool chooses between the two cases its name gives.
    /// </summary>
    internal bool ActuatorOrSensor;
    internal ushort MaxGroupCount;
    internal ushort MaxCitizenCount;
    internal static readonly CpKind Kind = CpKind.Add<OcaGrouperConstructionParameters>(Visit);

    internal static void Visit(OcaGrouperConstructionParameters* p, CpFields f)
    {
        OcaAgentConstructionParameters.Visit(&p->Base, f);
        // Visited with Bool and then U16 twice, matching the field types. Swapping the order would
        // change the sequence a visitor sees.
        f.Bool(ref p->ActuatorOrSensor);
        f.U16(ref p->MaxGroupCount);
        f.U16(ref p->MaxCitizenCount);
    }
}

internal static unsafe partial class NativeMethods
{
    /// <summary>
    /// Both overloads share one name and differ by argument count: this one initialises, the other
    /// copies.
    /// </summary>
    internal static OcaGrouperConstructionParameters* ConstructGrouperConstructionParameters(OcaGrouperConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaGrouperConstructionParameters.Kind); }
    internal static OcaGrouperConstructionParameters* ConstructGrouperConstructionParameters(OcaGrouperConstructionParameters* p, OcaGrouperConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// Direct access with no validation.
    /// </summary>
    internal static bool GetGrouperActuatorOrSensor(OcaGrouperConstructionParameters* p) { return p->ActuatorOrSensor; }
    internal static void SetGrouperActuatorOrSensor(OcaGrouperConstructionParameters* p, bool value) { p->ActuatorOrSensor = value; }
    /// <summary>
    /// ushort caps each count at 65535, and zero is not rejected.
    /// </summary>
    internal static ushort GetGrouperMaxGroupCount(OcaGrouperConstructionParameters* p) { return p->MaxGroupCount; }
    internal static void SetGrouperMaxGroupCount(OcaGrouperConstructionParameters* p, ushort value) { p->MaxGroupCount = value; }
    internal static ushort GetGrouperMaxCitizenCount(OcaGrouperConstructionParameters* p) { return p->MaxCitizenCount; }
    internal static void SetGrouperMaxCitizenCount(OcaGrouperConstructionParameters* p, ushort value) { p->MaxCitizenCount = value; }
}

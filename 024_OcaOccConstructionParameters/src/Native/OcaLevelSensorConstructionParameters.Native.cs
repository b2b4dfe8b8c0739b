/// <summary>
/// Holds construction parameters for a level sensor: the general sensor parameters followed by two
/// 32-bit float reference levels. Visit, registered through Kind, walks the base first and then
/// MinRefLevel and MaxRefLevel. The NativeMethods functions initialise a block with that Kind, copy
/// one from a source, and read or write each level directly.
/// </summary>
internal unsafe struct OcaLevelSensorConstructionParameters
{
    internal OcaSensorConstructionParameters Base;
    internal float MinRefLevel;
    internal float MaxRefLevel;
    internal static readonly CpKind Kind = CpKind.Add<OcaLevelSensorConstructionParameters>(Visit);

    internal static void Visit(OcaLevelSensorConstructionParameters* p, CpFields f)
    {
        // The base is visited before this type's own fields, so anything that depends on the visit
        // order sees the inherited fields first.
        OcaSensorConstructionParameters.Visit(&p->Base, f);
        f.F32(ref p->MinRefLevel);
        f.F32(ref p->MaxRefLevel);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaLevelSensorConstructionParameters* ConstructLevelSensorConstructionParameters(OcaLevelSensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaLevelSensorConstructionParameters.Kind); }
    internal static OcaLevelSensorConstructionParameters* ConstructLevelSensorConstructionParameters(OcaLevelSensorConstructionParameters* p, OcaLevelSensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static float GetLevelSensorMinRefLevel(OcaLevelSensorConstructionParameters* p) { return p->MinRefLevel; }
    internal static void SetLevelSensorMinRefLevel(OcaLevelSensorConstructionParameters* p, float value) { p->MinRefLevel = value; }
    internal static float GetLevelSensorMaxRefLevel(OcaLevelSensorConstructionParameters* p) { return p->MaxRefLevel; }
    internal static void SetLevelSensorMaxRefLevel(OcaLevelSensorConstructionParameters* p, float value) { p->MaxRefLevel = value; }
}

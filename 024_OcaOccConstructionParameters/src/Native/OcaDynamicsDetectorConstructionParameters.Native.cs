/// <summary>
/// Dynamics detector parameters bound attack, release and hold times with six floats on top of
/// actuator parameters. Visit walks the actuator fields and then the bounds in pairs, minimum
/// before maximum. The Module1 functions construct or copy the struct in caller storage and get or
/// set each bound through a native pointer.
/// </summary>
internal unsafe struct OcaDynamicsDetectorConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;
    internal float MinAttackTime;
    internal float MaxAttackTime;
    internal float MinReleaseTime;
    internal float MaxReleaseTime;
    internal float MinHoldTime;
    internal float MaxHoldTime;
    internal static readonly CpKind Kind = CpKind.Add<OcaDynamicsDetectorConstructionParameters>(Visit);

    internal static void Visit(OcaDynamicsDetectorConstructionParameters* p, CpFields f)
    {
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
        // The visiting order matches declaration order: attack, then release, then hold. A
        // CpFields visitor receives only references to the values, not names, so this sequence is
        // all that identifies them.
        f.F32(ref p->MinAttackTime);
        f.F32(ref p->MaxAttackTime);
        f.F32(ref p->MinReleaseTime);
        f.F32(ref p->MaxReleaseTime);
        f.F32(ref p->MinHoldTime);
        f.F32(ref p->MaxHoldTime);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Initializes the storage at p as this kind; the overload taking source copies into p instead.
    /// </summary>
    internal static OcaDynamicsDetectorConstructionParameters* dug(OcaDynamicsDetectorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaDynamicsDetectorConstructionParameters.Kind); }
    internal static OcaDynamicsDetectorConstructionParameters* dug(OcaDynamicsDetectorConstructionParameters* p, OcaDynamicsDetectorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// Getters and setters come in pairs, and each touches one field directly with no range check.
    /// </summary>
    internal static float dui(OcaDynamicsDetectorConstructionParameters* p) { return p->MinAttackTime; }
    internal static void duj(OcaDynamicsDetectorConstructionParameters* p, float value) { p->MinAttackTime = value; }
    internal static float duk(OcaDynamicsDetectorConstructionParameters* p) { return p->MaxAttackTime; }
    internal static void dul(OcaDynamicsDetectorConstructionParameters* p, float value) { p->MaxAttackTime = value; }
    internal static float dum(OcaDynamicsDetectorConstructionParameters* p) { return p->MinReleaseTime; }
    internal static void dun(OcaDynamicsDetectorConstructionParameters* p, float value) { p->MinReleaseTime = value; }
    internal static float duo(OcaDynamicsDetectorConstructionParameters* p) { return p->MaxReleaseTime; }
    internal static void dup(OcaDynamicsDetectorConstructionParameters* p, float value) { p->MaxReleaseTime = value; }
    internal static float duq(OcaDynamicsDetectorConstructionParameters* p) { return p->MinHoldTime; }
    internal static void dur(OcaDynamicsDetectorConstructionParameters* p, float value) { p->MinHoldTime = value; }
    internal static float dus(OcaDynamicsDetectorConstructionParameters* p) { return p->MaxHoldTime; }
    internal static void dut(OcaDynamicsDetectorConstructionParameters* p, float value) { p->MaxHoldTime = value; }
}

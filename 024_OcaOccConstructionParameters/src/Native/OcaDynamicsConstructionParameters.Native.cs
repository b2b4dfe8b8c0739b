/// <summary>
/// Dynamics parameters hold eighteen float bounds, a minimum and a maximum for each of nine
/// settings, on top of actuator parameters. Visit walks the actuator fields and then every bound in
/// declaration order. The two Create functions allocate a block from the native heap and either
/// initialize it fresh as this kind or copy an existing instance into it.
/// </summary>
internal unsafe struct OcaDynamicsConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;
    internal float minRatio;
    internal float maxRatio;
    internal float minThreshold;
    internal float maxThreshold;
    internal float minAttackTime;
    internal float maxAttackTime;
    internal float minReleaseTime;
    internal float maxReleaseTime;
    internal float minHoldTime;
    internal float maxHoldTime;
    internal float minDynamicGainCeiling;
    internal float maxDynamicGainCeiling;
    internal float minDynamicGainFloor;
    internal float maxDynamicGainFloor;
    internal float minKneeParameter;
    internal float maxKneeParameter;
    internal float minSlope;
    internal float maxSlope;
    internal static readonly CpKind Kind = CpKind.Add<OcaDynamicsConstructionParameters>(Visit);

    internal static void Visit(OcaDynamicsConstructionParameters* p, CpFields f)
    {
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
        // Each minimum is visited just before its maximum, in declaration order; moving a line
        // here changes the order a visitor sees without changing the struct layout.
        f.F32(ref p->minRatio);
        f.F32(ref p->maxRatio);
        f.F32(ref p->minThreshold);
        f.F32(ref p->maxThreshold);
        f.F32(ref p->minAttackTime);
        f.F32(ref p->maxAttackTime);
        f.F32(ref p->minReleaseTime);
        f.F32(ref p->maxReleaseTime);
        f.F32(ref p->minHoldTime);
        f.F32(ref p->maxHoldTime);
        f.F32(ref p->minDynamicGainCeiling);
        f.F32(ref p->maxDynamicGainCeiling);
        f.F32(ref p->minDynamicGainFloor);
        f.F32(ref p->maxDynamicGainFloor);
        f.F32(ref p->minKneeParameter);
        f.F32(ref p->maxKneeParameter);
        f.F32(ref p->minSlope);
        f.F32(ref p->maxSlope);
    }

    internal static OcaDynamicsConstructionParameters* Create() { return OcaRootConstructionParameters.Init((OcaDynamicsConstructionParameters*)NativeHeap.New((ulong)sizeof(OcaDynamicsConstructionParameters)), Kind); }
    /// <summary>
    /// The copy lands in a new heap block, so source stays a separate block.
    /// </summary>
    internal static OcaDynamicsConstructionParameters* Create(OcaDynamicsConstructionParameters* source) { return OcaRootConstructionParameters.Copy((OcaDynamicsConstructionParameters*)NativeHeap.New((ulong)sizeof(OcaDynamicsConstructionParameters)), source); }
}

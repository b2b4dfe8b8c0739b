/// <summary>
/// Dynamics curve parameters bound a segment count with two bytes, threshold, slope and knee with
/// six embedded float lists, and gain floor and ceiling with four floats. Visit covers all of them
/// after the actuator fields, and Create allocates the struct from the native heap.
/// </summary>
internal unsafe struct OcaDynamicsCurveConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;
    /// <summary>
    /// Stored as bytes, so each segment-count bound is 0 to 255.
    /// </summary>
    internal byte minNSegments;
    internal byte maxNSegments;
    /// <summary>
    /// Each list sits inside the struct as a NativeFloatList value, holding its Model pointer and a
    /// 16-bit size.
    /// </summary>
    internal NativeFloatList minThreshold;
    internal NativeFloatList maxThreshold;
    internal NativeFloatList minSlope;
    internal NativeFloatList maxSlope;
    internal NativeFloatList minKneeParameter;
    internal NativeFloatList maxKneeParameter;
    internal float minDynamicGainFloor;
    internal float maxDynamicGainFloor;
    internal float minDynamicGainCeiling;
    internal float maxDynamicGainCeiling;
    internal static readonly CpKind Kind = CpKind.Add<OcaDynamicsCurveConstructionParameters>(Visit);

    internal static void Visit(OcaDynamicsCurveConstructionParameters* p, CpFields f)
    {
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
        f.U8(ref p->minNSegments);
        f.U8(ref p->maxNSegments);
        // Lists are passed by address, so the visitor works on the embedded struct in place.
        f.Floats(&p->minThreshold);
        f.Floats(&p->maxThreshold);
        f.Floats(&p->minSlope);
        f.Floats(&p->maxSlope);
        f.Floats(&p->minKneeParameter);
        f.Floats(&p->maxKneeParameter);
        f.F32(ref p->minDynamicGainFloor);
        f.F32(ref p->maxDynamicGainFloor);
        f.F32(ref p->minDynamicGainCeiling);
        f.F32(ref p->maxDynamicGainCeiling);
    }

    internal static OcaDynamicsCurveConstructionParameters* Create() { return OcaRootConstructionParameters.Init((OcaDynamicsCurveConstructionParameters*)NativeHeap.New((ulong)sizeof(OcaDynamicsCurveConstructionParameters)), Kind); }
    internal static OcaDynamicsCurveConstructionParameters* Create(OcaDynamicsCurveConstructionParameters* source) { return OcaRootConstructionParameters.Copy((OcaDynamicsCurveConstructionParameters*)NativeHeap.New((ulong)sizeof(OcaDynamicsCurveConstructionParameters)), source); }
}

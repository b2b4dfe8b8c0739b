/// <summary>
/// Holds gain construction parameters: the actuator base plus single-precision MinGain and MaxGain.
/// Unlike several sibling types, the initialise, copy and accessor methods sit on the struct itself
/// and use its own Kind.
/// </summary>
internal unsafe struct OcaGainConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;
    internal float MinGain;
    internal float MaxGain;
    internal static readonly CpKind Kind = CpKind.Add<OcaGainConstructionParameters>(Visit);

    internal static void Visit(OcaGainConstructionParameters* p, CpFields f)
    {
        // The actuator base is visited before the gain bounds.
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
        f.F32(ref p->MinGain);
        f.F32(ref p->MaxGain);
    }

    /// <summary>
    /// Calls Init with this struct's Kind and returns Init's result.
    /// </summary>
    internal static OcaGainConstructionParameters* ctor(OcaGainConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, Kind); }
    /// <summary>
    /// Copy overload; the result comes from OcaRootConstructionParameters.Copy.
    /// </summary>
    internal static OcaGainConstructionParameters* ctor_49(OcaGainConstructionParameters* p, OcaGainConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// Unchecked accessors, so MinGain can be set above MaxGain.
    /// </summary>
    internal static float GetMinGain(OcaGainConstructionParameters* p) { return p->MinGain; }
    internal static void SetMinGain(OcaGainConstructionParameters* p, float value) { p->MinGain = value; }
    internal static float GetMaxGain(OcaGainConstructionParameters* p) { return p->MaxGain; }
    internal static void SetMaxGain(OcaGainConstructionParameters* p, float value) { p->MaxGain = value; }
}

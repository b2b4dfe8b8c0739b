/// <summary>
/// Holds construction parameters for a pan/balance actuator with float bounds for position and
/// midpoint gain. Unlike the pointer-based helpers elsewhere, it has struct constructors that
/// initialise or copy through the root routines. It also has a conversion that places the value in
/// a heap block and accessor method pairs over the four lower-case fields.
/// </summary>
internal unsafe struct OcaPanBalanceConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;
    internal float minPosition;
    internal float maxPosition;
    internal float minMidpointGain;
    internal float maxMidpointGain;
    internal static readonly CpKind Kind = CpKind.Add<OcaPanBalanceConstructionParameters>(Visit);

    internal static void Visit(OcaPanBalanceConstructionParameters* p, CpFields f)
    {
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
        f.F32(ref p->minPosition);
        f.F32(ref p->maxPosition);
        f.F32(ref p->minMidpointGain);
        f.F32(ref p->maxMidpointGain);
    }

    public OcaPanBalanceConstructionParameters()
    {
        // The value is built in a local first because the address of this cannot be taken directly
        // in a struct constructor; the initialised copy is then assigned to this.
        OcaPanBalanceConstructionParameters v = default;
        OcaRootConstructionParameters.Init(&v, Kind);
        this = v;
    }

    internal OcaPanBalanceConstructionParameters(OcaPanBalanceConstructionParameters* source)
    {
        OcaPanBalanceConstructionParameters v = default;
        OcaRootConstructionParameters.Copy(&v, source);
        this = v;
    }

    /// <summary>operator new: moves the value into a heap block.</summary>
    public static explicit operator OcaRootConstructionParameters*(OcaPanBalanceConstructionParameters value) { return (OcaRootConstructionParameters*)OcaRootConstructionParameters.Place(value); }
    /// <summary>
    /// Each name has an overload pair: the form with no argument reads the field, and the form with
    /// one argument writes it.
    /// </summary>
    internal float MinPosition() { return minPosition; }
    internal void MinPosition(float value) { minPosition = value; }
    internal float MaxPosition() { return maxPosition; }
    internal void MaxPosition(float value) { maxPosition = value; }
    internal float MinMidpointGain() { return minMidpointGain; }
    internal void MinMidpointGain(float value) { minMidpointGain = value; }
    internal float MaxMidpointGain() { return maxMidpointGain; }
    internal void MaxMidpointGain(float value) { maxMidpointGain = value; }
}

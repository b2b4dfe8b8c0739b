/// <summary>
/// Holds native signal generator parameters: eight float limits after the actuator base, for two
/// frequencies, level and sweep time. The registered visit writes or reads them as 32-bit floats,
/// each minimum before its maximum. The constructors initialise or deep-copy a value, and the
/// conversion moves it to the heap.
/// </summary>
internal unsafe struct OcaSignalGeneratorConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;
    internal float minFrequency1;
    internal float maxFrequency1;
    internal float minFrequency2;
    internal float maxFrequency2;
    internal float minLevel;
    internal float maxLevel;
    internal float minSweepTime;
    internal float maxSweepTime;
    internal static readonly CpKind Kind = CpKind.Add<OcaSignalGeneratorConstructionParameters>(Visit);

    internal static void Visit(OcaSignalGeneratorConstructionParameters* p, CpFields f)
    {
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
        f.F32(ref p->minFrequency1);
        f.F32(ref p->maxFrequency1);
        f.F32(ref p->minFrequency2);
        f.F32(ref p->maxFrequency2);
        f.F32(ref p->minLevel);
        f.F32(ref p->maxLevel);
        f.F32(ref p->minSweepTime);
        f.F32(ref p->maxSweepTime);
    }

    /// <summary>
    /// Init takes an address, so the value is built in a local and then copied into this; the kind
    /// handle and any base object fields move with it.
    /// </summary>
    public OcaSignalGeneratorConstructionParameters()
    {
        OcaSignalGeneratorConstructionParameters v = default;
        OcaRootConstructionParameters.Init(&v, Kind);
        this = v;
    }

    /// <summary>
    /// Deep copy by encoding source and reading the bytes back into the local, so the copy gets its
    /// own kind handle and object blocks.
    /// </summary>
    internal OcaSignalGeneratorConstructionParameters(OcaSignalGeneratorConstructionParameters* source)
    {
        OcaSignalGeneratorConstructionParameters v = default;
        OcaRootConstructionParameters.Copy(&v, source);
        this = v;
    }

    /// <summary>operator new: moves the value into a heap block.</summary>
    public static explicit operator OcaRootConstructionParameters*(OcaSignalGeneratorConstructionParameters value) { return (OcaRootConstructionParameters*)OcaRootConstructionParameters.Place(value); }
    /// <summary>
    /// Each pair shares a name: the overload without arguments returns the field, and the one with
    /// a value stores it as given, with no range check.
    /// </summary>
    internal float MinFrequency1() { return minFrequency1; }
    internal void MinFrequency1(float value) { minFrequency1 = value; }
    internal float MaxFrequency1() { return maxFrequency1; }
    internal void MaxFrequency1(float value) { maxFrequency1 = value; }
    internal float MinFrequency2() { return minFrequency2; }
    internal void MinFrequency2(float value) { minFrequency2 = value; }
    internal float MaxFrequency2() { return maxFrequency2; }
    internal void MaxFrequency2(float value) { maxFrequency2 = value; }
    internal float MinLevel() { return minLevel; }
    internal void MinLevel(float value) { minLevel = value; }
    internal float MaxLevel() { return maxLevel; }
    internal void MaxLevel(float value) { maxLevel = value; }
    internal float MinSweepTime() { return minSweepTime; }
    internal void MinSweepTime(float value) { minSweepTime = value; }
    internal float MaxSweepTime() { return maxSweepTime; }
    internal void MaxSweepTime(float value) { maxSweepTime = value; }
}

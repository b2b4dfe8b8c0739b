/// <summary>
/// String sensor parameters add no fields to the basic sensor base; the kind registered here visits
/// only that base.
/// </summary>
internal unsafe struct OcaStringSensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    internal static readonly CpKind Kind = CpKind.Add<OcaStringSensorConstructionParameters>(Visit);

    internal static void Visit(OcaStringSensorConstructionParameters* p, CpFields f)
    {
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
    }
}

internal static unsafe partial class NativeModule
{
    /// <summary>
    /// Init stamps a new kind handle on the caller's block and gives base object fields their empty
    /// values; a null block is returned unchanged.
    /// </summary>
    internal static OcaStringSensorConstructionParameters* ConstructStringSensorParameters(OcaStringSensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaStringSensorConstructionParameters.Kind); }
    internal static OcaStringSensorConstructionParameters* ConstructStringSensorParameters(OcaStringSensorConstructionParameters* p, OcaStringSensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
}

/// <summary>
/// Block factory parameters add no fields to worker parameters but still get their own kind, so
/// NativeMethods can construct or copy them in place.
/// </summary>
internal unsafe struct OcaBlockFactoryConstructionParameters
{
    internal OcaWorkerConstructionParameters Base;
    /// <summary>
    /// Made once by CpKind.Add from Visit when the static fields initialize, and passed to Init by
    /// the first constructor below.
    /// </summary>
    internal static readonly CpKind Kind = CpKind.Add<OcaBlockFactoryConstructionParameters>(Visit);

    internal static void Visit(OcaBlockFactoryConstructionParameters* p, CpFields f)
    {
        OcaWorkerConstructionParameters.Visit(&p->Base, f);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaBlockFactoryConstructionParameters* ConstructBlockFactoryConstructionParameters(OcaBlockFactoryConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaBlockFactoryConstructionParameters.Kind); }
    internal static OcaBlockFactoryConstructionParameters* ConstructBlockFactoryConstructionParameters(OcaBlockFactoryConstructionParameters* p, OcaBlockFactoryConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
}

/// <summary>
/// Lays out sensor parameters as the worker base alone; it registers no kind.
/// </summary>
internal unsafe struct OcaSensorConstructionParameters
{
    internal OcaWorkerConstructionParameters Base;

    internal static void Visit(OcaSensorConstructionParameters* p, CpFields f)
    {
        OcaWorkerConstructionParameters.Visit(&p->Base, f);
    }
}

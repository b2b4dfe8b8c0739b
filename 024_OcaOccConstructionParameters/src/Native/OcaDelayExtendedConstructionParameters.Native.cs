/// <summary>
/// Extended delay parameters add nothing to delay parameters but carry their own kind, and Create
/// allocates them on the native heap.
/// </summary>
internal unsafe struct OcaDelayExtendedConstructionParameters
{
    internal OcaDelayConstructionParameters Base;
    internal static readonly CpKind Kind = CpKind.Add<OcaDelayExtendedConstructionParameters>(Visit);

    internal static void Visit(OcaDelayExtendedConstructionParameters* p, CpFields f)
    {
        OcaDelayConstructionParameters.Visit(&p->Base, f);
    }

    /// <summary>
    /// Allocates exactly sizeof this struct from NativeHeap.New and initializes it there; the
    /// caller receives the only pointer to the block.
    /// </summary>
    internal static OcaDelayExtendedConstructionParameters* Create() { return OcaRootConstructionParameters.Init((OcaDelayExtendedConstructionParameters*)NativeHeap.New((ulong)sizeof(OcaDelayExtendedConstructionParameters)), Kind); }
    internal static OcaDelayExtendedConstructionParameters* Create(OcaDelayExtendedConstructionParameters* source) { return OcaRootConstructionParameters.Copy((OcaDelayExtendedConstructionParameters*)NativeHeap.New((ulong)sizeof(OcaDelayExtendedConstructionParameters)), source); }
}

/// <summary>
/// Holds construction parameters for an observer of several properties: a pointer to a property
/// list and a TwoWay flag. Visit, registered through Kind, walks the base, then the list through
/// OcaPropertyList.Io with PropertyModel entries, then the flag. NativeModule builds a block with
/// Kind or copies one from a source.
/// </summary>
internal unsafe struct OcaNumericObserverListConstructionParameters
{
    internal OcaAgentConstructionParameters Base;
    internal OcaPropertyList* ObservedProperties;
    internal bool TwoWay;
    internal static readonly CpKind Kind = CpKind.Add<OcaNumericObserverListConstructionParameters>(Visit);

    internal static void Visit(OcaNumericObserverListConstructionParameters* p, CpFields f)
    {
        OcaAgentConstructionParameters.Visit(&p->Base, f);
        f.List<OcaPropertyList, PropertyModel>(ref p->ObservedProperties, OcaPropertyList.Io);
        f.Bool(ref p->TwoWay);
    }
}

internal static unsafe partial class NativeModule
{
    internal static OcaNumericObserverListConstructionParameters* ConstructNumericObserverListParameters(OcaNumericObserverListConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaNumericObserverListConstructionParameters.Kind); }
    internal static OcaNumericObserverListConstructionParameters* ConstructNumericObserverListParameters(OcaNumericObserverListConstructionParameters* p, OcaNumericObserverListConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
}

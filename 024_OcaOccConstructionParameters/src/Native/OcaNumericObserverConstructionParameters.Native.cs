/// <summary>
/// Holds construction parameters for a numeric observer: a pointer to the observed property record
/// and a TwoWay flag. Visit, registered through Kind, walks the base, then the property through Rec
/// with PropertyModel, then the flag through Bool. NativeMethods initialises or copies a block and
/// gets or sets each field.
/// </summary>
internal unsafe struct OcaNumericObserverConstructionParameters
{
    internal OcaAgentConstructionParameters Base;
    internal OcaProperty* ObservedProperty;
    internal bool TwoWay;
    internal static readonly CpKind Kind = CpKind.Add<OcaNumericObserverConstructionParameters>(Visit);

    internal static void Visit(OcaNumericObserverConstructionParameters* p, CpFields f)
    {
        OcaAgentConstructionParameters.Visit(&p->Base, f);
        f.Rec<OcaProperty, PropertyModel>(ref p->ObservedProperty);
        f.Bool(ref p->TwoWay);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaNumericObserverConstructionParameters* ConstructNumericObserverConstructionParameters(OcaNumericObserverConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaNumericObserverConstructionParameters.Kind); }
    internal static OcaNumericObserverConstructionParameters* ConstructNumericObserverConstructionParameters(OcaNumericObserverConstructionParameters* p, OcaNumericObserverConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    /// <summary>
    /// The property pointer is read and written through CpField.Get and CpField.Set, while TwoWay
    /// is a plain field access.
    /// </summary>
    internal static OcaProperty* GetNumericObserverObservedProperty(OcaNumericObserverConstructionParameters* p) { return CpField.Get(p->ObservedProperty); }
    internal static void SetNumericObserverObservedProperty(OcaNumericObserverConstructionParameters* p, OcaProperty* value) { CpField.Set(ref p->ObservedProperty, value); }
    internal static bool GetNumericObserverTwoWay(OcaNumericObserverConstructionParameters* p) { return p->TwoWay; }
    internal static void SetNumericObserverTwoWay(OcaNumericObserverConstructionParameters* p, bool value) { p->TwoWay = value; }
}

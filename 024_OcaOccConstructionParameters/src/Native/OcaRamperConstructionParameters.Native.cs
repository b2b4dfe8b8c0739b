/// <summary>
/// Holds native ramper parameters: the agent base, an embedded property record, and a minimum and
/// maximum duration. The registered visit handles them in that order for encoding, initialising and
/// freeing, and NativeModule builds, copies and reads them.
/// </summary>
internal unsafe struct OcaRamperConstructionParameters
{
    internal OcaAgentConstructionParameters Base;
    internal OcaProperty m_RampedProperty;
    internal OcaProperty RampedProperty
    {
        set { fixed (OcaProperty* f = &m_RampedProperty) { NativeHeap.Attach(f, NativeHeap.Get(&value)); } }
    }
    internal float MinDuration;
    internal float MaxDuration;
    internal static readonly CpKind Kind = CpKind.Add<OcaRamperConstructionParameters>(Visit);

    internal static void Visit(OcaRamperConstructionParameters* p, CpFields f)
    {
        OcaAgentConstructionParameters.Visit(&p->Base, f);
        // The record is embedded in the struct, so Init attaches a new PropertyModel and Free
        // detaches it instead of deleting a separate block.
        f.RecIn<PropertyModel>(&p->m_RampedProperty);
        f.F32(ref p->MinDuration);
        f.F32(ref p->MaxDuration);
    }
}

internal static unsafe partial class NativeModule
{
    internal static OcaRamperConstructionParameters* ConstructRamperParameters(OcaRamperConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaRamperConstructionParameters.Kind); }
    internal static OcaRamperConstructionParameters* ConstructRamperParameters(OcaRamperConstructionParameters* p, OcaRamperConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static OcaProperty* GetRamperRampedProperty(OcaRamperConstructionParameters* p) { return CpField.Get(&p->m_RampedProperty); }
}

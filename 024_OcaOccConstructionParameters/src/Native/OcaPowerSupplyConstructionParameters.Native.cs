/// <summary>
/// Holds native power supply parameters: the agent base, a supply type enum and an embedded
/// model-info string. The registered visit walks them in that order. NativeModule initialises a
/// caller's block, deep-copies into it, or reads the string out.
/// </summary>
internal unsafe struct OcaPowerSupplyConstructionParameters
{
    internal OcaAgentConstructionParameters Base;
    internal OcaPowerSupplyType Type;
    internal OcaString m_ModelInfo;
    internal OcaString ModelInfo
    {
        // Pins the embedded slot and attaches the model object already held by value, so the text
        // is neither encoded nor copied.
        set { fixed (OcaString* f = &m_ModelInfo) { NativeHeap.Attach(f, NativeHeap.Get(&value)); } }
    }
    internal static readonly CpKind Kind = CpKind.Add<OcaPowerSupplyConstructionParameters>(Visit);

    internal static void Visit(OcaPowerSupplyConstructionParameters* p, CpFields f)
    {
        OcaAgentConstructionParameters.Visit(&p->Base, f);
        f.Enum(ref p->Type);
        f.StrIn(&p->m_ModelInfo);
    }
}

internal static unsafe partial class NativeModule
{
    internal static OcaPowerSupplyConstructionParameters* ConstructPowerSupplyParameters(OcaPowerSupplyConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaPowerSupplyConstructionParameters.Kind); }
    internal static OcaPowerSupplyConstructionParameters* ConstructPowerSupplyParameters(OcaPowerSupplyConstructionParameters* p, OcaPowerSupplyConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static OcaString* GetPowerSupplyModelInfo(OcaPowerSupplyConstructionParameters* p) { return CpField.Get(&p->m_ModelInfo); }
}

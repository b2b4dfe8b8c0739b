/// <summary>
/// Audio level sensor parameters extend level sensor parameters with a default meter law and carry
/// their own registered kind, so native code can construct them, copy them and visit their fields.
/// </summary>
internal unsafe struct OcaAudioLevelSensorConstructionParameters
{
    internal OcaLevelSensorConstructionParameters Base;
    internal OcaLevelMeterLaw DefaultLaw;
    /// <summary>
    /// Built once, when the struct's static fields initialize, from this struct's Visit; the first
    /// construct function below passes it to Init.
    /// </summary>
    internal static readonly CpKind Kind = CpKind.Add<OcaAudioLevelSensorConstructionParameters>(Visit);

    internal static void Visit(OcaAudioLevelSensorConstructionParameters* p, CpFields f)
    {
        OcaLevelSensorConstructionParameters.Visit(&p->Base, f);
        // DefaultLaw is visited after every base field, which matches its place after Base in the
        // struct.
        f.Enum(ref p->DefaultLaw);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaAudioLevelSensorConstructionParameters* ConstructAudioLevelSensorConstructionParameters(OcaAudioLevelSensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaAudioLevelSensorConstructionParameters.Kind); }
    internal static OcaAudioLevelSensorConstructionParameters* ConstructAudioLevelSensorConstructionParameters(OcaAudioLevelSensorConstructionParameters* p, OcaAudioLevelSensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
    internal static OcaLevelMeterLaw GetAudioLevelSensorDefaultLaw(OcaAudioLevelSensorConstructionParameters* p) { return p->DefaultLaw; }
    internal static void SetAudioLevelSensorDefaultLaw(OcaAudioLevelSensorConstructionParameters* p, OcaLevelMeterLaw value) { p->DefaultLaw = value; }
}

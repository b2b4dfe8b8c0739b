/// <summary>
/// Holds identification-sensor construction parameters, which add nothing to the basic-sensor base.
/// Visit forwards to the base, and NativeModule provides initialise and copy entries keyed on this
/// type's own Kind.
/// </summary>
internal unsafe struct OcaIdentificationSensorConstructionParameters
{
    internal OcaBasicSensorConstructionParameters Base;
    internal static readonly CpKind Kind = CpKind.Add<OcaIdentificationSensorConstructionParameters>(Visit);

    internal static void Visit(OcaIdentificationSensorConstructionParameters* p, CpFields f)
    {
        // The base fields are the only fields visited for this type.
        OcaBasicSensorConstructionParameters.Visit(&p->Base, f);
    }
}

internal static unsafe partial class NativeModule
{
    /// <summary>
    /// The one-pointer form initialises with Kind, and the two-pointer overload copies from source.
    /// There are no field accessors because the type declares no fields.
    /// </summary>
    internal static OcaIdentificationSensorConstructionParameters* ConstructIdentificationSensorParameters(OcaIdentificationSensorConstructionParameters* p) { return OcaRootConstructionParameters.Init(p, OcaIdentificationSensorConstructionParameters.Kind); }
    internal static OcaIdentificationSensorConstructionParameters* ConstructIdentificationSensorParameters(OcaIdentificationSensorConstructionParameters* p, OcaIdentificationSensorConstructionParameters* source) { return OcaRootConstructionParameters.Copy(p, source); }
}

/// <summary>
/// Holds native temperature actuator parameters: the actuator base, then a minimum and maximum
/// temperature as 32-bit floats, with a registered kind and the shared default and copy
/// constructors.
/// </summary>
internal unsafe struct OcaTemperatureActuatorConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;
    internal float MinTemperature;
    internal float MaxTemperature;
    internal static readonly CpKind Kind = CpKind.Add<OcaTemperatureActuatorConstructionParameters>(Visit);

    internal static void Visit(OcaTemperatureActuatorConstructionParameters* p, CpFields f)
    {
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
        f.F32(ref p->MinTemperature);
        f.F32(ref p->MaxTemperature);
    }

    /// <summary>
    /// The default leaves both temperatures at zero, since Init touches only object fields.
    /// </summary>
    public OcaTemperatureActuatorConstructionParameters()
    {
        OcaTemperatureActuatorConstructionParameters v = default;
        OcaRootConstructionParameters.Init(&v, Kind);
        this = v;
    }

    internal OcaTemperatureActuatorConstructionParameters(OcaTemperatureActuatorConstructionParameters* source)
    {
        OcaTemperatureActuatorConstructionParameters v = default;
        OcaRootConstructionParameters.Copy(&v, source);
        this = v;
    }
}

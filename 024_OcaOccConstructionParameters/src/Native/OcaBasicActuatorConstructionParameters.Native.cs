/// <summary>
/// Basic actuator parameters add nothing, so Visit forwards the visitor to the actuator parameters.
/// </summary>
internal unsafe struct OcaBasicActuatorConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;

    internal static void Visit(OcaBasicActuatorConstructionParameters* p, CpFields f)
    {
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
    }
}

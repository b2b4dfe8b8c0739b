/// <summary>
/// Actuator parameters add no fields of their own, so Visit passes the visitor straight on to the
/// embedded worker parameters.
/// </summary>
internal unsafe struct OcaActuatorConstructionParameters
{
    internal OcaWorkerConstructionParameters Base;

    internal static void Visit(OcaActuatorConstructionParameters* p, CpFields f)
    {
        OcaWorkerConstructionParameters.Visit(&p->Base, f);
    }
}

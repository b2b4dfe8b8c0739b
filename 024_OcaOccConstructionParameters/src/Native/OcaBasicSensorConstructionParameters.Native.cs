/// <summary>
/// Basic sensor parameters add nothing; Visit forwards the visitor to the sensor parameters.
/// </summary>
internal unsafe struct OcaBasicSensorConstructionParameters
{
    internal OcaSensorConstructionParameters Base;

    internal static void Visit(OcaBasicSensorConstructionParameters* p, CpFields f)
    {
        OcaSensorConstructionParameters.Visit(&p->Base, f);
    }
}

/// <summary>
/// Holds native switch parameters: the actuator base, minimum and maximum positions as 16-bit
/// values, and heap lists of position names and enable flags. The registered visit handles them in
/// that order, so both lists follow the positions in the encoding.
/// </summary>
internal unsafe struct OcaSwitchConstructionParameters
{
    internal OcaActuatorConstructionParameters Base;
    internal ushort MinPosition;
    internal ushort MaxPosition;
    internal OcaStringList* PositionNames;
    internal OcaBooleanList* PositionEnable;
    internal static readonly CpKind Kind = CpKind.Add<OcaSwitchConstructionParameters>(Visit);

    internal static void Visit(OcaSwitchConstructionParameters* p, CpFields f)
    {
        OcaActuatorConstructionParameters.Visit(&p->Base, f);
        f.U16(ref p->MinPosition);
        f.U16(ref p->MaxPosition);
        // Init gives each list an empty array model, and Free deletes its block and nulls the
        // pointer.
        f.List<OcaStringList, string>(ref p->PositionNames, OcaStringList.Io);
        f.List<OcaBooleanList, bool>(ref p->PositionEnable, OcaBooleanList.Io);
    }

    public OcaSwitchConstructionParameters()
    {
        OcaSwitchConstructionParameters v = default;
        OcaRootConstructionParameters.Init(&v, Kind);
        this = v;
    }

    internal OcaSwitchConstructionParameters(OcaSwitchConstructionParameters* source)
    {
        OcaSwitchConstructionParameters v = default;
        OcaRootConstructionParameters.Copy(&v, source);
        this = v;
    }
}

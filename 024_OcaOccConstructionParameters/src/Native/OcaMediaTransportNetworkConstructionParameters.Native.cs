/// <summary>
/// Holds construction parameters for a media transport network: the application network parameters
/// followed by six floats. These are a default, minimum and maximum for alignment level and the
/// same three for alignment gain. Visit walks the base and then the six floats in declaration
/// order. The Module1 functions read and write each float directly, paired as getter then setter in
/// the same order as the fields.
/// </summary>
internal unsafe struct OcaMediaTransportNetworkConstructionParameters
{
    internal OcaApplicationNetworkConstructionParameters Base;
    /// <summary>
    /// No ordering among default, minimum and maximum is enforced here; each value is stored as
    /// given.
    /// </summary>
    internal float DefaultAlignmentLevel;
    internal float MinAlignmentLevel;
    internal float MaxAlignmentLevel;
    internal float DefaultAlignmentGain;
    internal float MinAlignmentGain;
    internal float MaxAlignmentGain;

    internal static void Visit(OcaMediaTransportNetworkConstructionParameters* p, CpFields f)
    {
        OcaApplicationNetworkConstructionParameters.Visit(&p->Base, f);
        f.F32(ref p->DefaultAlignmentLevel);
        f.F32(ref p->MinAlignmentLevel);
        f.F32(ref p->MaxAlignmentLevel);
        f.F32(ref p->DefaultAlignmentGain);
        f.F32(ref p->MinAlignmentGain);
        f.F32(ref p->MaxAlignmentGain);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Each adjacent pair reads then writes one field; for example, dql returns
    /// DefaultAlignmentLevel and dqm replaces it.
    /// </summary>
    internal static float dql(OcaMediaTransportNetworkConstructionParameters* p) { return p->DefaultAlignmentLevel; }
    internal static void dqm(OcaMediaTransportNetworkConstructionParameters* p, float value) { p->DefaultAlignmentLevel = value; }
    internal static float dqn(OcaMediaTransportNetworkConstructionParameters* p) { return p->MinAlignmentLevel; }
    internal static void dqo(OcaMediaTransportNetworkConstructionParameters* p, float value) { p->MinAlignmentLevel = value; }
    internal static float dqp(OcaMediaTransportNetworkConstructionParameters* p) { return p->MaxAlignmentLevel; }
    internal static void dqq(OcaMediaTransportNetworkConstructionParameters* p, float value) { p->MaxAlignmentLevel = value; }
    internal static float dqr(OcaMediaTransportNetworkConstructionParameters* p) { return p->DefaultAlignmentGain; }
    internal static void dqs(OcaMediaTransportNetworkConstructionParameters* p, float value) { p->DefaultAlignmentGain = value; }
    internal static float dqt(OcaMediaTransportNetworkConstructionParameters* p) { return p->MinAlignmentGain; }
    internal static void dqu(OcaMediaTransportNetworkConstructionParameters* p, float value) { p->MinAlignmentGain = value; }
    internal static float dqv(OcaMediaTransportNetworkConstructionParameters* p) { return p->MaxAlignmentGain; }
    internal static void dqw(OcaMediaTransportNetworkConstructionParameters* p, float value) { p->MaxAlignmentGain = value; }
}

/// <summary>
/// Application network parameters add one enum, State, to the root parameters; Visit walks the root
/// fields first, and Module1 reads or writes State through a native pointer.
/// </summary>
internal unsafe struct OcaApplicationNetworkConstructionParameters
{
    internal OcaRootConstructionParameters Base;
    internal OcaApplicationNetworkState State;

    internal static void Visit(OcaApplicationNetworkConstructionParameters* p, CpFields f)
    {
        OcaRootConstructionParameters.Visit(&p->Base, f);
        f.Enum(ref p->State);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// The enum cast keeps the stored number even if it names no defined member.
    /// </summary>
    internal static Oca.Occ.DataTypes.Network.OcaApplicationNetworkState dqj(OcaApplicationNetworkConstructionParameters* p) { return (Oca.Occ.DataTypes.Network.OcaApplicationNetworkState)p->State; }
    internal static void dqk(OcaApplicationNetworkConstructionParameters* p, OcaApplicationNetworkState value) { p->State = value; }
}

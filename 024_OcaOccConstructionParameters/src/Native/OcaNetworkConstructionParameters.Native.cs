/// <summary>
/// Holds construction parameters for a network agent: a link type, a pointer to an advertised node
/// identifier, control and media protocol enums, and a pointer to a list of system interface
/// identifiers. Visit walks the base and then these fields in order, using Rec for the identifier
/// and List with its Io for the interfaces. The NativeMethods functions read and write each field,
/// with the identifier going through CpField.
/// </summary>
internal unsafe struct OcaNetworkConstructionParameters
{
    internal OcaAgentConstructionParameters Base;
    internal OcaNetworkLinkType LinkType;
    internal OcaNetworkNodeID* IDAdvertised;
    internal OcaNetworkControlProtocol ControlProtocol;
    internal OcaNetworkMediaProtocol MediaProtocol;
    internal OcaNetworkSystemInterfaceIDList* SystemInterfaces;

    /// <summary>
    /// Derived parameter types such as the Ixlato one call this Visit for their base part, so its
    /// field order is also theirs.
    /// </summary>
    internal static void Visit(OcaNetworkConstructionParameters* p, CpFields f)
    {
        OcaAgentConstructionParameters.Visit(&p->Base, f);
        f.Enum(ref p->LinkType);
        f.Rec<OcaNetworkNodeID, OcaNetworkNodeIDModel>(ref p->IDAdvertised);
        f.Enum(ref p->ControlProtocol);
        f.Enum(ref p->MediaProtocol);
        f.List<OcaNetworkSystemInterfaceIDList, OcaNetworkSystemInterfaceIDModel>(ref p->SystemInterfaces, OcaNetworkSystemInterfaceIDList.Io);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaNetworkLinkType GetNetworkLinkType(OcaNetworkConstructionParameters* p) { return p->LinkType; }
    internal static void SetNetworkLinkType(OcaNetworkConstructionParameters* p, OcaNetworkLinkType value) { p->LinkType = value; }
    internal static OcaNetworkNodeID* GetNetworkIDAdvertised(OcaNetworkConstructionParameters* p) { return CpField.Get(p->IDAdvertised); }
    internal static void SetNetworkIDAdvertised(OcaNetworkConstructionParameters* p, OcaNetworkNodeID* value) { CpField.Set(ref p->IDAdvertised, value); }
    internal static OcaNetworkControlProtocol GetNetworkControlProtocol(OcaNetworkConstructionParameters* p) { return p->ControlProtocol; }
    internal static void SetNetworkControlProtocol(OcaNetworkConstructionParameters* p, OcaNetworkControlProtocol value) { p->ControlProtocol = value; }
    internal static OcaNetworkMediaProtocol GetNetworkMediaProtocol(OcaNetworkConstructionParameters* p) { return p->MediaProtocol; }
    internal static void SetNetworkMediaProtocol(OcaNetworkConstructionParameters* p, OcaNetworkMediaProtocol value) { p->MediaProtocol = value; }
    /// <summary>
    /// The interface list is returned as the stored pointer.
    /// </summary>
    internal static OcaNetworkSystemInterfaceIDList* GetNetworkSystemInterfaces(OcaNetworkConstructionParameters* p) { return p->SystemInterfaces; }
}

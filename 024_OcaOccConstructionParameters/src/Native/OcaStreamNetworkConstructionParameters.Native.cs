/// <summary>
/// Lays out native stream network parameters: the agent base, an embedded node ID, three protocol
/// and link enums, and a heap list of system interfaces. It registers no kind, so it is visited as
/// the base of a derived struct such as the Ixlato one.
/// </summary>
internal unsafe struct OcaStreamNetworkConstructionParameters
{
    internal OcaAgentConstructionParameters Base;
    internal OcaNetworkNodeID m_IDAdvertised;
    internal OcaNetworkNodeID IDAdvertised
    {
        set { fixed (OcaNetworkNodeID* f = &m_IDAdvertised) { NativeHeap.Attach(f, NativeHeap.Get(&value)); } }
    }
    internal OcaNetworkLinkType LinkType;
    internal OcaNetworkControlProtocol ControlProtocol;
    internal OcaNetworkMediaProtocol MediaProtocol;
    internal OcaNetworkSystemInterfaceIDList* SystemInterfaces;

    internal static void Visit(OcaStreamNetworkConstructionParameters* p, CpFields f)
    {
        OcaAgentConstructionParameters.Visit(&p->Base, f);
        f.RecIn<OcaNetworkNodeIDModel>(&p->m_IDAdvertised);
        f.Enum(ref p->LinkType);
        f.Enum(ref p->ControlProtocol);
        f.Enum(ref p->MediaProtocol);
        // The list is a separate block: Init gives it an empty array, Free deletes it and nulls
        // the pointer, and reading replaces it.
        f.List<OcaNetworkSystemInterfaceIDList, OcaNetworkSystemInterfaceIDModel>(ref p->SystemInterfaces, OcaNetworkSystemInterfaceIDList.Io);
    }
}

internal static unsafe partial class NativeModule
{
    internal static OcaNetworkNodeID* GetStreamNetworkIDAdvertised(OcaStreamNetworkConstructionParameters* p) { return CpField.Get(&p->m_IDAdvertised); }
    /// <summary>
    /// Hands back the struct's own list block, not a fresh copy as the ID getter does, so the
    /// caller does not own it.
    /// </summary>
    internal static OcaNetworkSystemInterfaceIDList* GetStreamNetworkSystemInterfaces(OcaStreamNetworkConstructionParameters* p) { return p->SystemInterfaces; }
}

namespace Oca.Occ.ConstructionParameters.Agents
{
    public abstract partial class OcaStreamNetworkConstructionParameters
    {
        public unsafe System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.Network.OcaNetworkSystemInterfaceID> SystemInterfaces
        {
            get
            {
                var result = Oca.Occ.DataTypes.Helpers.NetworkSystemInterfaceIDListConverter.ConvertNativeToManaged(NativeModule.GetStreamNetworkSystemInterfaces((global::OcaStreamNetworkConstructionParameters*)Native));
                // Keeps the wrapper reachable until the conversion has finished reading the native
                // block.
                System.GC.KeepAlive(this);
                return result;
            }
        }
    }
}

/// <summary>
/// Method IDs and class IDs of the OMNEO classes (outside AES70): methods numbered in the order their proxy declares
/// them, level = the level of the standard class they derive from + 1. Registered in OcaMethodIDs on first use of a name.
/// </summary>
internal static class OmneoMethodIDs
{
    /// <summary>
    /// These names are the keys under which the static constructor registers each class in
    /// OcaMethodIDs and OcaPropertyIDs, and the values callers pass as cls to M.
    /// </summary>
    internal static readonly string SerialNumberAgent = "OmneoSerialNumberAgent";
    internal static readonly string FirmwareManager = "OmneoFirmwareManager";
    internal static readonly string ServiceAgent = "OmneoServiceAgent";
    internal static readonly string TerminalAgent = "OmneoTerminalAgent";
    internal static readonly string Ocp1Network = "OmneoOcp1Network";
    internal static readonly string PtpV2TimeSource = "OmneoPtpV2TimeSource";
    internal static readonly string StreamNetworkBridge = "OmneoStreamNetworkBridge";
    internal static readonly string CertificateAgent = "OmneoCertificateAgent";
    internal static readonly string AudioValidator = "OmneoAudioValidator";
    internal static readonly string IxlatoMediaClock = "OmneoIxlatoMediaClock";
    internal static readonly string RstpAgent = "OmneoRstpAgent";
    internal static readonly string NetworkSignalChannelBridge = "OmneoNetworkSignalChannelBridge";
    internal static readonly string MediaTransportNetworkSt2110 = "OmneoMediaTransportNetworkSt2110";
    internal static readonly string ArniAgent = "OmneoArniAgent";
    internal static readonly string NetworkIxlato = "OmneoNetworkIxlato";
    internal static readonly string Diagnostics = "OmneoDiagnostics";
    internal static readonly string NeighborDiscoveryAgent = "OmneoNeighborDiscoveryAgent";

    /// <summary>Class IDs: the standard parent's ID, 65535 (proprietary), then the class's own field.</summary>
    internal static readonly ushort[] SerialNumberAgentClassID = { 1, 2, 65535, 1 };
    /// <summary>
    /// Parent 1.3.3 is one level deeper than the agent parent 1.2 above, so this ID has five
    /// entries instead of four; both end with own field 1 after the 65535 marker.
    /// </summary>
    internal static readonly ushort[] FirmwareManagerClassID = { 1, 3, 3, 65535, 1 };

    /// <summary>Adds a method of an OMNEO class to a device-side table (the table keeps its standard class for property names).</summary>
    internal static OcaMethodTable M(OcaMethodTable table, string cls, string method, Ocp1Method fn, bool write = false)
    {
        ushort level, index;
        // Reading any static member runs the static constructor first, so every OMNEO class is
        // registered by this point; level and index come from the position of method in that
        // class's spec string.
        OcaMethodIDs.Get(cls, method, out level, out index);
        // Returns what table.M returns, so several M calls can be chained on one table.
        return table.M(level, index, fn, write);
    }

    /// <summary>Makes sure the OMNEO IDs are registered (runs the static constructor).</summary>
    internal static void Ensure() { }

    /// <summary>
    /// Each spec is the standard parent's name, a bar, then level:names, where the level is the
    /// parent's plus one. For example, OcaAgent sits at level 2, so SerialNumberAgent's
    /// SetSerialNumber and GetSerialNumber take the first two method indexes at level 3 in that
    /// order. Inserting a name shifts the indexes of all later names.
    /// </summary>
    static OmneoMethodIDs()
    {
        OcaMethodIDs.Add(SerialNumberAgent, "OcaAgent|3:SetSerialNumber,GetSerialNumber");
        OcaMethodIDs.Add(FirmwareManager, "OcaFirmwareManager|4:GetOperatingSystemComponentVersion");
        // An empty list after the colon registers the class name with no methods of its own at
        // level 3.
        OcaMethodIDs.Add(ServiceAgent, "OcaAgent|3:");
        OcaMethodIDs.Add(TerminalAgent, "OcaAgent|3:ExecuteTerminalCommand");
        OcaMethodIDs.Add(Ocp1Network, "OcaNetwork|4:ConfigureIpLogging,SetCurrentDeviceType");
        OcaMethodIDs.Add(PtpV2TimeSource, "OcaTimeSource|4:SetMode,SetSlaveOnly,SetPriority1,SetPriority2,SetDomainNumber,SetSyncInterval,SetAnnounceInterval,SetMulticastPortTtl,SetMultiple");
        OcaMethodIDs.Add(StreamNetworkBridge, "OcaStreamNetwork|4:StartSending,StopSending,StopReceiving,StartSendingSecure,StartSendingMulti,StartSendingSecureMulti");
        OcaMethodIDs.Add(CertificateAgent, "OcaAgent|3:GenerateKeyPair,ImportKeyPair,DeleteKeyPair,ImportCertificate,DeleteCertificate");
        OcaMethodIDs.Add(AudioValidator, "OcaWorker|3:SetInputInterface,AddInputChannel,RemoveInputChannel,SetOutputInterface,AddOutputChannel,RemoveOutputChannel,SetOutputAudioSignal");
        OcaMethodIDs.Add(IxlatoMediaClock, "OcaMediaClock|4:SetSubdomainName");
        OcaMethodIDs.Add(RstpAgent, "OcaAgent|3:SetBridgePriority,Configure");
        OcaMethodIDs.Add(NetworkSignalChannelBridge, "OcaNetworkSignalChannel|4:StartSending,StartReceiving,StopSending,StopReceiving");
        OcaMethodIDs.Add(MediaTransportNetworkSt2110, "OcaMediaTransportNetwork|4:SetSt2110Enabled,SetAddressPrefix,SetDestinationPort,SetTransmitFlowPacketTime,SetReceiveLatency,SetMultiple");
        OcaMethodIDs.Add(ArniAgent, "OcaAgent|3:ConfigureGeneral,ConfigureDhcp,ConfigureIgmp,ConfigureDns,ConfigureCarp,ResetToDefault,ConfigureDiagnosticsView,ConfigureDiagnosticsViewUpd,ConfigureGeneralEx");
        OcaMethodIDs.Add(NetworkIxlato, "OcaNetworkIxlato|5:DeleteDirectFlow,SetTxLatency,SetAudioLineInputMux");
        // Property specs may carry a second level:names segment after a semicolon, registered for
        // the same class; here both segments are at level 5.
        OcaPropertyIDs.Add(NetworkIxlato, "OcaNetworkIxlato|5:DirectFlows,RxFramesPerPacket,TxFramesPerPacket,TxLatency,LocalFlows,AudioLineInputMux;5:ReceiveErrors,ManualTxFlowDeleted,ManualRxFlowAdded");
        // Tells the event reader how to decode this map type: each key is read as a uint16 and
        // each value as an OmneoNetworkIxlatoFlowModel record.
        OcaEventReader.Model<OmneoNetworkIxlatoProxyOcaUint16_OmneoNetworkIxlatoFlowMap>(OcaEventReader.Map(c => c.Read<ushort>(Ocp1Codec.ReadUint16), OcaEventReader.Rec<OmneoNetworkIxlatoFlowModel>));
        // Same uint16-keyed map shape, with local flow records as values.
        OcaEventReader.Model<OmneoNetworkIxlatoProxyOcaUint16_OmneoNetworkIxlatoLocalFlowMap>(OcaEventReader.Map(c => c.Read<ushort>(Ocp1Codec.ReadUint16), OcaEventReader.Rec<OmneoNetworkIxlatoLocalFlowModel>));
        // NeighborDiscoveryAgent is registered for properties only; it has no OcaMethodIDs entry
        // in this constructor.
        OcaPropertyIDs.Add(NeighborDiscoveryAgent, "OcaAgent|3:LocalPorts,Neighbors,IsOverflow");
        // The key type is the handle declared with the neighbor-discovery event handler, so
        // LocalPorts events decode as a list of local port records.
        OcaEventReader.Model<OmneoNeighborDiscoveryLibraryManaged.OmneoNeighborDiscoveryAgentProxy.OmneoNeighborDiscoveryLocalPortList>(OcaEventReader.List(OcaEventReader.Rec<OmneoNeighborDiscoveryLocalPortModel>));
        // Neighbors-changed payloads decode as one OmneoNeighborsChangedEventDataModel record.
        OcaEventReader.Model<OmneoNeighborsChangedEventData_Native>(OcaEventReader.Rec<OmneoNeighborsChangedEventDataModel>);
        OcaPropertyIDs.Add(SerialNumberAgent, "OcaAgent|3:SerialNumber");
        // The empty first segment leaves level 3 with no names before the ones after the
        // semicolon.
        OcaPropertyIDs.Add(ArniAgent, "OcaAgent|3:;3:MemoryUtilization,DnsUtilization,NodeNameInformation,DomainNameInformation,PtpInformation,DnsInformation");
        OcaPropertyIDs.Add(MediaTransportNetworkSt2110, "OcaMediaTransportNetwork|4:St2110Enabled,AddressPrefix,DestinationPort,TransmitPacketTime,ReceiveLatency");
        OcaPropertyIDs.Add(NetworkSignalChannelBridge, "OcaNetworkSignalChannel|4:BridgeConnections");
        // Bridge connection values decode as a list of OCP.1 strings.
        OcaEventReader.Model<OmneoNetworkSignalChannelBridgeProxyOcaStringList>(OcaEventReader.List(c => c.Read<string>(Ocp1Codec.ReadString)));
        OcaPropertyIDs.Add(IxlatoMediaClock, "OcaMediaClock|4:SubdomainName");
        OcaPropertyIDs.Add(PtpV2TimeSource, "OcaTimeSource|4:Mode,SlaveOnly,Priority1,Priority2,DomainNumber,SyncInterval,AnnounceInterval,MulticastPortTtl");
        OcaPropertyIDs.Add(RstpAgent, "OcaAgent|3:BridgePriority,MaximumAge,HelloTime,ForwardDelay,RootPathCost,TopologyChanges;3:PortStateChanged");
        OcaPropertyIDs.Add(Ocp1Network, "OcaNetwork|4:CurrentDeviceType");
        OcaPropertyIDs.Add(ServiceAgent, "OcaAgent|3:");
        OcaPropertyIDs.Add(TerminalAgent, "OcaAgent|3:;3:CommandResponse");
        // Diagnostics, like FirmwareManager, StreamNetworkBridge, CertificateAgent and
        // AudioValidator, gets method IDs but no OcaPropertyIDs entry here.
        OcaMethodIDs.Add(Diagnostics, "OcaAgent|3:ClearHeapStatistics,ClearStackStatistics,ClearPerformanceIndicators");
    }
}

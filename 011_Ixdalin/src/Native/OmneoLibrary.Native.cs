/*
 * Device-side handling for OMNEO agents and related native blocks. Each native struct carries only
 * a Model pointer. The static proxy classes in OmneoLibrary turn calls on such a pointer into
 * operations on the managed model returned by NativeHeap, or into property writes. The ARNI model
 * records each Configure call's encoded parameters through a static method table and a
 * per-instance dictionary that ResetToDefault empties, and Initialize and Shutdown set a Running
 * flag and report true. The file also provides network address and object number list accessors
 * and managed OmneoNetworkAddress equality.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using static OcaSetters;

/// <summary>Native control objects of the OMNEO control classes in Ixdalin/Omneo/OmneoLibrary.cs (model: an OcaRootModel).</summary>
internal struct OmneoArniAgent { internal IntPtr Model; }
internal struct OmneoBridgeAgent { internal IntPtr Model; }
internal struct OmneoAudioValidator { internal IntPtr Model; }
internal struct OmneoIxlatoMediaClock { internal IntPtr Model; }
internal struct OmneoFirmwareManager { internal IntPtr Model; }
internal struct OmneoMediaTransportNetworkAes67 { internal IntPtr Model; }
internal struct OmneoMediaTransportNetworkSt2110 { internal IntPtr Model; }
/// <summary>An OcaNetworkAddress block whose blob holds host (OcaString) and UDP port (uint16), as Ocp1NetworkAddress.</summary>
internal struct OmneoNetworkAddress { internal IntPtr Model; }
/// <summary>A native list of object numbers (model: object[] of uint, like the other native value lists).</summary>
internal struct NativeObjectNumberList { internal IntPtr Model; }

/// <summary>An OMNEO agent with the virtual Initialize/Shutdown of the native class (ARNI, bridge).</summary>
internal class OmneoRunnableAgentModel : OcaAgentModel
{
    internal bool Running;

    /// <summary>
    /// Records the requested state and reports success in every case, so Initialize and Shutdown
    /// cannot fail here.
    /// </summary>
    internal bool Run(bool running)
    {
        Running = running;
        return true;
    }
}

/// <summary>The device side of the ARNI agent: keeps the parameters of the last call of each Configure method (OCP.1 encoding).</summary>
internal sealed class OmneoArniAgentModel : OmneoRunnableAgentModel
{
    /// <summary>
    /// One table shared by every ARNI model instance; the static constructor fills it before first
    /// use.
    /// </summary>
    internal static readonly OcaMethodTable Table = new OcaMethodTable(AgentMethods);
    internal readonly Dictionary<string, byte[]> Settings = new Dictionary<string, byte[]>();

    /// <summary>
    /// Registers a handler for each Configure method that stores the call's parameter bytes under
    /// that method name, and a ResetToDefault handler that clears them. Each foreach iteration has
    /// its own method variable, so every lambda keys by its own name.
    /// </summary>
    static OmneoArniAgentModel()
    {
        foreach (string method in new[] { "ConfigureGeneral", "ConfigureDhcp", "ConfigureIgmp", "ConfigureDns", "ConfigureCarp", "ConfigureDiagnosticsView", "ConfigureDiagnosticsViewUpd", "ConfigureGeneralEx" })
            OmneoMethodIDs.M(Table, OmneoMethodIDs.ArniAgent, method, (o, c) => ((OmneoArniAgentModel)o).Store(method, c.Params), true);
        OmneoMethodIDs.M(Table, OmneoMethodIDs.ArniAgent, "ResetToDefault", (o, c) => ((OmneoArniAgentModel)o).Store(null, null), true);
    }

    internal override OcaMethodTable Methods { get { return Table; } }

    /// <summary>Stores the parameters of a Configure method; no method clears them all (ResetToDefault).</summary>
    internal byte Store(string method, byte[] parameters)
    {
        // Dictionary is not thread-safe, so every write and clear in Store goes through this lock
        // on the dictionary itself.
        lock (Settings)
        {
            if (method == null)
                Settings.Clear();
            else
                Settings[method] = parameters;
        }
        // Always OK, for a clear, a first store or an overwrite alike.
        return Ocp1Status.OK;
    }
}

internal static unsafe class OmneoLibrary
{
    internal static class OmneoArniAgentNativeProxy
    {
        internal const string OmneoDomainServiceType = "_omneo-domain._udp";
        /// <summary>
        /// StrongBox gives one shared mutable cell per value, so code holding the box sees any
        /// later change to Value.
        /// </summary>
        internal static readonly StrongBox<uint> OcaArniAgentObjectNumberAddress = new StrongBox<uint>(4000);
        internal static readonly StrongBox<ushort> OcaArniDeviceInsecureListenPortAddress = new StrongBox<ushort>(50000);
        internal static readonly StrongBox<ushort> OcaArniDeviceSecureListenPortAddress = new StrongBox<ushort>(50001);

        /// <summary>
        /// Looks up the managed ARNI model for a native pointer through NativeHeap; every ARNI
        /// proxy below goes through it.
        /// </summary>
        private static OmneoArniAgentModel Of(void* n) { return NativeHeap.Get<OmneoArniAgentModel>(n); }

        /// <summary>
        /// Packs the arguments with OcaProxyNative.Params, ignores the returned count, and stores
        /// the bytes under method; the model's byte status is cast to OcaStatus.
        /// </summary>
        private static OcaStatus Store(void* n, string method, params object[] args)
        {
            byte count;
            return (OcaStatus)Of(n).Store(method, OcaProxyNative.Params(args, out count));
        }

        internal static OcaStatus ConfigureGeneralMethodProxy(OmneoArniAgent* n, OmneoArniDeviceType deviceType, OcaString* deviceName, OcaString* ipAddress, OcaString* subNetMask, OcaString* defaultGateway,
                                                            OcaString* primaryDnsServer, OcaString* secondaryDnsServer, OcaString* dnsDomainName)
        {
            // Native string pointers are passed as IntPtr because pointer types cannot be boxed
            // into the params object array; the argument order here is the order handed to Params.
            return Store(n, "ConfigureGeneral", deviceType, (IntPtr)deviceName, (IntPtr)ipAddress, (IntPtr)subNetMask, (IntPtr)defaultGateway, (IntPtr)primaryDnsServer, (IntPtr)secondaryDnsServer, (IntPtr)dnsDomainName);
        }

        internal static OcaStatus ConfigureDhcpMethodProxy(OmneoArniAgent* n, bool enable, OcaString* peerAddress, OcaString* dhcpSubnet, OcaString* subNetMask, OcaString* dnsServer, OcaString* defaultGateway,
                                                         OcaString* rangeStart, OcaString* rangeEnd)
        {
            return Store(n, "ConfigureDhcp", enable, (IntPtr)peerAddress, (IntPtr)dhcpSubnet, (IntPtr)subNetMask, (IntPtr)dnsServer, (IntPtr)defaultGateway, (IntPtr)rangeStart, (IntPtr)rangeEnd);
        }

        internal static OcaStatus ConfigureIgmpMethodProxy(OmneoArniAgent* n, bool state, ushort version, ushort repetitionRate) { return Store(n, "ConfigureIgmp", state, version, repetitionRate); }

        internal static OcaStatus ConfigureDnsMethodProxy(OmneoArniAgent* n, bool redundant, OcaString* dnsDomainName, OcaString* subnet, OcaString* netmask, OcaString* peerAddress, OcaString* parentAddress)
        {
            return Store(n, "ConfigureDns", redundant, (IntPtr)dnsDomainName, (IntPtr)subnet, (IntPtr)netmask, (IntPtr)peerAddress, (IntPtr)parentAddress);
        }

        internal static OcaStatus ConfigureCarpMethodProxy(OmneoArniAgent* n, bool enabled, ushort virtualHostId, OcaString* sharedIpAddress) { return Store(n, "ConfigureCarp", enabled, virtualHostId, (IntPtr)sharedIpAddress); }
        /// <summary>
        /// Skips Params and passes a null method, which makes Store clear every stored Configure
        /// entry.
        /// </summary>
        internal static OcaStatus ResetToDefaultMethodProxy(OmneoArniAgent* n) { return (OcaStatus)Of(n).Store(null, null); }
        internal static OcaStatus ConfigureDiagnosticsViewMethodProxy(OmneoArniAgent* n, bool enable, OcaString* userName, OcaString* passwordHash) { return Store(n, "ConfigureDiagnosticsView", enable, (IntPtr)userName, (IntPtr)passwordHash); }
        internal static OcaStatus ConfigureDiagnosticsViewUpdMethodProxy(OmneoArniAgent* n, bool enable, OcaString* userName, OcaString* password) { return Store(n, "ConfigureDiagnosticsViewUpd", enable, (IntPtr)userName, (IntPtr)password); }

        internal static OcaStatus ConfigureGeneralExMethodProxy(OmneoArniAgent* n, OmneoArniDeviceType deviceType, OcaString* deviceName, OcaString* ipAddress, OcaString* subNetMask, OcaString* defaultGateway,
                                                              OcaString* primaryDnsServer, OcaString* secondaryDnsServer, OcaString* dnsDomainName, bool disablePTPv1)
        {
            // Same arguments as ConfigureGeneral with disablePTPv1 appended, stored under its own
            // key, so a General and a GeneralEx entry can exist side by side.
            return Store(n, "ConfigureGeneralEx", deviceType, (IntPtr)deviceName, (IntPtr)ipAddress, (IntPtr)subNetMask, (IntPtr)defaultGateway, (IntPtr)primaryDnsServer, (IntPtr)secondaryDnsServer, (IntPtr)dnsDomainName, disablePTPv1);
        }

        /// <summary>
        /// Both set Running on the model and return true.
        /// </summary>
        internal static bool InitializeMethodProxy(OmneoArniAgent* n) { return Of(n).Run(true); }
        internal static bool ShutdownMethodProxy(OmneoArniAgent* n) { return Of(n).Run(false); }
    }

    internal static class OmneoBridgeAgentNativeProxy
    {
        internal static readonly StrongBox<uint> OcaBridgeAgentObjectNumberAddress = new StrongBox<uint>(4001);

        /// <summary>
        /// Asks NativeHeap for the base runnable type rather than a bridge-specific model.
        /// </summary>
        internal static bool InitializeMethodProxy(OmneoBridgeAgent* n) { return NativeHeap.Get<OmneoRunnableAgentModel>(n).Run(true); }
        internal static bool ShutdownMethodProxy(OmneoBridgeAgent* n) { return NativeHeap.Get<OmneoRunnableAgentModel>(n).Run(false); }
    }

    internal static class OmneoIxlatoMediaClockNativeProxy
    {
        /// <summary>
        /// Writes the SubdomainName property by name rather than calling a method, after converting
        /// the native string with OcaString.Of.
        /// </summary>
        internal static OcaStatus SetSubdomainNameMethodProxy(OmneoIxlatoMediaClock* n, OcaString* subdomainName) { return (OcaStatus)P(n, OmneoMethodIDs.IxlatoMediaClock, "SubdomainName", S(OcaString.Of(subdomainName))); }
    }

    internal static class OmneoMediaTransportNetworkSt2110NativeProxy
    {
        /// <summary>
        /// Class ID used for every property write below except the stream limits.
        /// </summary>
        private static string Cls { get { return OmneoMethodIDs.MediaTransportNetworkSt2110; } }
        /// <summary>
        /// Returns a writer that captures v and appends it with Ocp1Codec.WriteUint32 only when
        /// invoked on a byte list.
        /// </summary>
        private static Action<List<byte>> U32(uint v) { return d => Ocp1Codec.WriteUint32(d, v); }

        internal static OcaStatus SetSt2110EnabledMethodProxy(OmneoMediaTransportNetworkSt2110* n, bool enabled) { return (OcaStatus)P(n, Cls, "St2110Enabled", B(enabled)); }
        internal static OcaStatus SetAddressPrefixMethodProxy(OmneoMediaTransportNetworkSt2110* n, uint prefix) { return (OcaStatus)P(n, Cls, "AddressPrefix", U32(prefix)); }
        internal static OcaStatus SetDestinationPortMethodProxy(OmneoMediaTransportNetworkSt2110* n, ushort port) { return (OcaStatus)P(n, Cls, "DestinationPort", U16(port)); }
        /// <summary>
        /// The property key is TransmitPacketTime, not the method name; SetMultiple and the change
        /// event use the same key.
        /// </summary>
        internal static OcaStatus SetTransmitFlowPacketTimeMethodProxy(OmneoMediaTransportNetworkSt2110* n, ushort framesPerPacket) { return (OcaStatus)P(n, Cls, "TransmitPacketTime", U16(framesPerPacket)); }
        internal static OcaStatus SetReceiveLatencyMethodProxy(OmneoMediaTransportNetworkSt2110* n, uint latency) { return (OcaStatus)P(n, Cls, "ReceiveLatency", U32(latency)); }

        internal static OcaStatus SetMultipleMethodProxy(OmneoMediaTransportNetworkSt2110* n, Oca.Occ.DataTypes.Framework.OcaParameterMask mask, uint prefix, ushort port, ushort framesPerPacket, uint latency)
        {
            // The mask goes in as a ushort together with four name/writer pairs in fixed order:
            // prefix, port, packet time, latency. St2110Enabled is not part of this call.
            return (OcaStatus)Multiple(n, Cls, (ushort)mask, V("AddressPrefix", U32(prefix)), V("DestinationPort", U16(port)), V("TransmitPacketTime", U16(framesPerPacket)), V("ReceiveLatency", U32(latency)));
        }

        /// <summary>The stream limits are the network's connector limits: transmit streams are source connectors, receive streams sink connectors.</summary>
        internal static void SetStreamLimitsMethodProxy(OmneoMediaTransportNetworkSt2110* n, ushort maxNrTxStreams, ushort maxNrRxStreams)
        {
            // Targets the OcaMediaTransportNetwork class rather than Cls. The void return means
            // neither status reaches the caller, and the second write runs whatever the first
            // returned.
            P(n, "OcaMediaTransportNetwork", "MaxSourceConnectors", U16(maxNrTxStreams));
            P(n, "OcaMediaTransportNetwork", "MaxSinkConnectors", U16(maxNrRxStreams));
        }
    }

    internal static class OmneoNetworkAddressNativeProxy
    {
        /// <summary>
        /// Reinterprets the pointer as an Ocp1NetworkAddress block and reads its port.
        /// </summary>
        internal static ushort PortPropertyGetProxy(OmneoNetworkAddress* n) { return global::Ocp1NetworkAddress.Port((global::Ocp1NetworkAddress*)n); }
    }
}

internal static unsafe partial class Module1
{
    /// <summary>
    /// Count and index are both ushort.
    /// </summary>
    internal static ushort GetNativeObjectNumberListSize(NativeObjectNumberList* list) { return NativeValueLists.Count(list); }
    internal static uint* GetNativeObjectNumberListAt(NativeObjectNumberList* list, ushort index) { return NativeValueLists.At<uint>(list, index); }
}

namespace Oca.Occ.DataTypes.Network
{
    public partial class OcaNetworkAddress
    {
        /// <summary>The host name or IP address of an address in OCP.1 form (host, port).</summary>
        private protected unsafe Oca.Occ.DataTypes.OcaString Host
        {
            // Decodes the fields of Native on each read and builds a new managed OcaString from
            // the destination host field.
            get { return new Oca.Occ.DataTypes.OcaString(global::Ocp1NetworkAddress.Fields((global::Ocp1NetworkAddress*)Native).DestHostOrIPAddress); }
        }
    }
}

namespace Ixdalin.Omneo.DataTypes.Network
{
    public sealed partial class OmneoNetworkAddress
    {
        /// <summary>
        /// Reinterprets the OMNEO pointer as its OcaNetworkAddress base.
        /// </summary>
        internal unsafe OmneoNetworkAddress(global::OmneoNetworkAddress* value) : base((global::OcaNetworkAddress*)value) { }

        /// <summary>Same host and port (the address blobs are equal).</summary>
        public static bool operator ==(OmneoNetworkAddress lhs, OmneoNetworkAddress rhs) { return (Oca.Occ.DataTypes.Network.OcaNetworkAddress)lhs == rhs; }
    }
}

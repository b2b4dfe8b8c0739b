using System;
using System.Collections.Generic;

internal struct OmneoNetworkSignalChannelBridge { internal IntPtr Model; }

/// <summary>
/// The device side of an OMNEO network signal channel bridge: the hosts it sends its pin to (host, pin) and the one
/// host it receives from (host, port, pin). Property 4.1 BridgeConnections lists the connected host names (OcaString
/// list): the hosts sent to, then the host received from.
/// </summary>
internal sealed unsafe class OmneoNetworkSignalChannelBridgeModel : OcaWorkerModel
{
    internal sealed class Connection
    {
        internal string Host;
        internal ushort Port;
        internal byte PinIndex;
    }

    internal static readonly OcaMethodTable Table = new OcaMethodTable(WorkerMethods);
    internal readonly List<Connection> Sending = new List<Connection>();
    internal Connection Receiving;

    static OmneoNetworkSignalChannelBridgeModel()
    {
        M("StartSending", (b, c) => b.StartSending(Host(c), c.Read<byte>(Ocp1Codec.ReadUint8)));
        M("StartReceiving", (b, c) => b.StartReceiving(Host(c), c.Read<ushort>(Ocp1Codec.ReadUint16), c.Read<byte>(Ocp1Codec.ReadUint8)));
        M("StopSending", (b, c) => b.StopSending(Host(c)));
        M("StopReceiving", (b, c) => b.StopReceiving());
    }

    private static void M(string method, Func<OmneoNetworkSignalChannelBridgeModel, Ocp1Call, byte> fn)
    {
        OmneoMethodIDs.M(Table, OmneoMethodIDs.NetworkSignalChannelBridge, method, (o, c) => fn((OmneoNetworkSignalChannelBridgeModel)o, c), true);
    }

    /// <summary>The host name of an address parameter (an OcaNetworkAddress blob holding host and port).</summary>
    private static string Host(Ocp1Call c) { return NativeRecord.Decode<Ocp1NetworkAddressModel>(c.Read<byte[]>(Ocp1Codec.ReadBlob)).DestHostOrIPAddress; }

    internal OmneoNetworkSignalChannelBridgeModel()
    {
        ConnectionsChanged();
    }

    internal override OcaMethodTable Methods { get { return Table; } }

    internal static OmneoNetworkSignalChannelBridgeModel Of(void* native) { return NativeHeap.Get<OmneoNetworkSignalChannelBridgeModel>(native); }

    /// <summary>The connected host names, each once.</summary>
    internal List<string> Connections()
    {
        lock (Sending)
        {
            var hosts = Sending.ConvertAll(s => s.Host);
            if (Receiving != null && !hosts.Contains(Receiving.Host))
                hosts.Add(Receiving.Host);
            return hosts;
        }
    }

    private byte ConnectionsChanged()
    {
        LevelIndexModel id = OcaSetters.Id(OmneoMethodIDs.NetworkSignalChannelBridge, "BridgeConnections");
        return SetProperty(id.DefLevel, id.Index, d => Ocp1Codec.WriteList(d, Connections(), Ocp1Codec.WriteString));
    }

    /// <summary>Sends the pin to the host (a host already sent to takes the new pin).</summary>
    internal byte StartSending(string host, byte pinIndex)
    {
        lock (Sending)
        {
            Sending.RemoveAll(s => s.Host == host);
            Sending.Add(new Connection { Host = host, PinIndex = pinIndex });
            return ConnectionsChanged();
        }
    }

    /// <summary>Receives from the host's port into the pin, in place of the host received from so far.</summary>
    internal byte StartReceiving(string host, ushort port, byte pinIndex)
    {
        lock (Sending)
        {
            Receiving = new Connection { Host = host, Port = port, PinIndex = pinIndex };
            return ConnectionsChanged();
        }
    }

    /// <summary>Stops sending to the host; a parameter error when the bridge does not send there.</summary>
    internal byte StopSending(string host)
    {
        lock (Sending)
            return Sending.RemoveAll(s => s.Host == host) == 0 ? ParameterError : ConnectionsChanged();
    }

    internal byte StopReceiving()
    {
        lock (Sending)
        {
            Receiving = null;
            return ConnectionsChanged();
        }
    }
}

/// <summary>OmneoNetworkSignalChannelBridge (device side): the calls of the managed class on the bridge's model.</summary>
internal static unsafe class _OmneoNative_OmneoNetworkSignalChannelBridge
{
    private static OmneoNetworkSignalChannelBridgeModel Of(OmneoNetworkSignalChannelBridge* n) { return OmneoNetworkSignalChannelBridgeModel.Of(n); }
    private static string Host(Ocp1NetworkAddress* host) { return Ocp1NetworkAddress.Fields(host).DestHostOrIPAddress; }

    internal static OcaStatus StartSending(OmneoNetworkSignalChannelBridge* n, Ocp1NetworkAddress* host, byte pinIndex) { return (OcaStatus)Of(n).StartSending(Host(host), pinIndex); }
    internal static OcaStatus StartReceiving(OmneoNetworkSignalChannelBridge* n, Ocp1NetworkAddress* host, ushort port, byte pinIndex) { return (OcaStatus)Of(n).StartReceiving(Host(host), port, pinIndex); }
    internal static OcaStatus StopSending(OmneoNetworkSignalChannelBridge* n, Ocp1NetworkAddress* host) { return (OcaStatus)Of(n).StopSending(Host(host)); }
    internal static OcaStatus StopReceiving(OmneoNetworkSignalChannelBridge* n) { return (OcaStatus)Of(n).StopReceiving(); }
    internal static bool IsConnectedTo(OmneoNetworkSignalChannelBridge* n) { return Of(n).Connections().Count > 0; }
    internal static bool IsConnectedTo(OmneoNetworkSignalChannelBridge* n, OcaString* host) { return Of(n).Connections().Contains(OcaString.Of(host)); }
}

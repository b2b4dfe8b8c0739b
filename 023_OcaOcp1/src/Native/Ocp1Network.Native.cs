using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;

internal struct Ocp1UdpNetwork { internal IntPtr Model; }
internal struct OcaControlNetwork { internal IntPtr Model; }
internal struct Ocp1UdpControlNetwork { internal IntPtr Model; }

/// <summary>
/// The OCP.1 side of a network object (Ocp1Network, Ocp1UdpNetwork, Ocp1TcpControlNetwork, Ocp1UdpControlNetwork):
/// its listeners on the director's engine, its DNS-SD registrations and its UDP notification socket. Kept beside the
/// object's model, whatever model class that is.
/// </summary>
internal sealed unsafe class Ocp1NetworkState
{
    /// <summary>AES70-3 DNS-SD service types.</summary>
    internal const string InsecureType = "_oca._tcp", SecureType = "_ocasec._tcp";

    private static readonly ConditionalWeakTable<object, Ocp1NetworkState> s_all = new ConditionalWeakTable<object, Ocp1NetworkState>();

    internal readonly OcaRootModel Model;
    internal Ocp1HostInterfaceModel Host;
    internal readonly List<uint> InterfaceIndexes = new List<uint>();
    internal ushort InsecurePort, SecurePort, UdpPort;
    internal byte MaxUdpEvents;
    private Socket m_udp;
    private readonly List<Oca.HostInterface.Interfaces.Ocp1Service> m_registrations = new List<Oca.HostInterface.Interfaces.Ocp1Service>();
    private bool m_started;

    private Ocp1NetworkState(OcaRootModel model) { Model = model; }

    internal static Ocp1NetworkState Of(void* native)
    {
        return s_all.GetValue(NativeHeap.Get(native), m => new Ocp1NetworkState(m as OcaRootModel));
    }

    private Ocp1ControllerEngine Engine
    {
        get { return Model == null || Model.Director == null ? null : Model.Director.CommandHandlerController; }
    }

    internal bool IsSessionIDValid(ushort sessionID)
    {
        Ocp1ControllerEngine engine = Engine;
        return engine != null && engine.IsSessionIDValid(sessionID);
    }

    /// <summary>Sets the engine's PDU limit (0: keep it); false without a director.</summary>
    internal bool Initialize(uint maxPduSize)
    {
        Ocp1ControllerEngine engine = Engine;
        if (engine == null)
            return false;
        engine.Initialize(maxPduSize);
        return true;
    }

    /// <summary>
    /// Listens for OCP.1 over TCP on each of the network's interfaces (all when none is given) through the director's
    /// engine and registers the service there with DNS-SD, so controllers find the device.
    /// </summary>
    internal bool Startup()
    {
        Ocp1ControllerEngine engine = Engine;
        lock (m_registrations)
        {
            if (engine == null || m_started)
                return false;
            var interfaces = new List<KeyValuePair<uint, IPAddress>>();
            foreach (uint index in InterfaceIndexes)
            {
                IPAddress address;
                if (IPAddress.TryParse(global::Ocp1NetworkSystemInterfaceID.OfHost(index).IpAddress, out address))
                    interfaces.Add(new KeyValuePair<uint, IPAddress>(index, address));
            }
            if (interfaces.Count == 0)
                interfaces.Add(new KeyValuePair<uint, IPAddress>(0, IPAddress.Any));
            string name = Name();
            foreach (KeyValuePair<uint, IPAddress> i in interfaces)
            {
                ushort port;
                try { port = engine.ListenTcp(i.Value, InsecurePort, false); }
                catch (SocketException e)
                {
                    Oca.HostInterface.Interfaces.OcfHostInterface.LogError("OCP.1 network cannot listen on {0}:{1}: {2}", i.Value, InsecurePort, e.Message);
                    continue;
                }
                InsecurePort = port;
                var service = Host == null || Host.Responder == null ? null : new Oca.HostInterface.Interfaces.Ocp1Service(Host.Responder);
                if (service != null && service.Register(i.Key, name, InsecureType, port, new[] { "txtvers=1", "protovers=1" }))
                    m_registrations.Add(service);
            }
            m_started = InsecurePort != 0;
            return m_started;
        }
    }

    /// <summary>Withdraws the DNS-SD registrations; the listeners end with the engine.</summary>
    internal bool Shutdown()
    {
        lock (m_registrations)
        {
            foreach (Oca.HostInterface.Interfaces.Ocp1Service service in m_registrations)
                service.Dispose();
            m_registrations.Clear();
            bool started = m_started;
            m_started = false;
            return started;
        }
    }

    /// <summary>The DNS-SD instance name: the node ID the network advertises, else the machine's name.</summary>
    private string Name()
    {
        byte[] id = Model == null ? null : Model.GetProperty("IDAdvertised");
        byte[] blob;
        string name;
        int p = 0, q = 0;
        if (id != null && Ocp1Codec.ReadBlob(id, ref p, out blob) && Ocp1Codec.ReadString(blob, ref q, out name) && name.Length > 0)
            return name;
        return Environment.MachineName;
    }

    /// <summary>Opens the socket on which UDP notifications arrive; they reach the director's objects.</summary>
    internal bool OpenUdpNotificationSocket(ushort port)
    {
        lock (m_registrations)
        {
            if (m_udp != null)
                return false;
            var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            try
            {
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                socket.Bind(new IPEndPoint(IPAddress.Any, port));
            }
            catch (SocketException)
            {
                socket.Close();
                return false;
            }
            m_udp = socket;
            UdpPort = (ushort)((IPEndPoint)socket.LocalEndPoint).Port;
            new Thread(() => ReceiveNotifications(socket)) { IsBackground = true, Name = "Ocp1UdpNotifications" }.Start();
            return true;
        }
    }

    internal bool CloseUdpNotificationSocket()
    {
        lock (m_registrations)
        {
            if (m_udp == null)
                return false;
            m_udp.Close();
            m_udp = null;
            UdpPort = 0;
            return true;
        }
    }

    /// <summary>Hands each datagram's notifications (at most MaxUdpEvents of them when set) to the engine.</summary>
    private void ReceiveNotifications(Socket socket)
    {
        byte[] buffer = new byte[65536];
        while (true)
        {
            int n;
            try { n = socket.Receive(buffer); }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { return; }
            byte[] pdu = new byte[n];
            Buffer.BlockCopy(buffer, 0, pdu, 0, n);
            List<Ocp1Message> messages;
            try { messages = Ocp1Pdu.Decode(pdu); }
            catch (InvalidDataException) { continue; }
            Ocp1ControllerEngine engine = Engine;
            int processed = 0;
            foreach (Ocp1Message m in messages)
            {
                if (m.Type != Ocp1MessageType.Notification || engine == null || engine.NotificationReceived == null)
                    continue;
                if (MaxUdpEvents != 0 && processed++ >= MaxUdpEvents)
                    break;
                engine.NotificationReceived(0, m);
            }
        }
    }

    internal bool MulticastGroup(global::Ocp1NetworkAddress* address, bool join)
    {
        IPAddress group;
        lock (m_registrations)
        {
            if (m_udp == null || !IPAddress.TryParse(global::Ocp1NetworkAddress.Fields(address).DestHostOrIPAddress, out group))
                return false;
            try
            {
                m_udp.SetSocketOption(SocketOptionLevel.IP, join ? SocketOptionName.AddMembership : SocketOptionName.DropMembership, new MulticastOption(group));
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// AES70-3 device reset: a UDP datagram carrying the reset key (as set with OcaDeviceManager.SetResetKey) to
    /// the reset port of the device at the other end of the session.
    /// </summary>
    internal bool SendResetMessage(ushort sessionID, ushort port, byte[] key)
    {
        Ocp1ControllerEngine engine = Engine;
        Ocp1Session session = engine == null ? null : engine.GetSession(sessionID);
        IPEndPoint peer = session == null ? null : Peer(session.Transport);
        if (peer == null || key == null)
            return false;
        using (var socket = new Socket(peer.AddressFamily, SocketType.Dgram, ProtocolType.Udp))
        {
            try
            {
                return socket.SendTo(key, new IPEndPoint(peer.Address, port)) == key.Length;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }

    /// <summary>The remote end of a session's transport.</summary>
    private static IPEndPoint Peer(Ocp1Transport transport)
    {
        return transport.RemoteEndPoint;
    }
}

/// <summary>Native half of Oca.Ocp1.Ocp1Network: its OCP.1 functions work on any network object's block.</summary>
internal unsafe struct Ocp1Network
{
    internal IntPtr Model;

    internal static ushort UdpNotificationSocketPort(void* n) { return Ocp1NetworkState.Of(n).UdpPort; }
    internal static ushort SecureListenSocketPort(void* n) { return Ocp1NetworkState.Of(n).SecurePort; }
    internal static ushort InsecureListenSocketPort(void* n) { return Ocp1NetworkState.Of(n).InsecurePort; }
    internal static byte MaximumReceivedUdpEventMessagesProcessed(void* n) { return Ocp1NetworkState.Of(n).MaxUdpEvents; }
    internal static bool OpenUdpNotificationSocket(void* n, ushort port) { return Ocp1NetworkState.Of(n).OpenUdpNotificationSocket(port); }
    internal static bool CloseUdpNotificationSocket(void* n) { return Ocp1NetworkState.Of(n).CloseUdpNotificationSocket(); }
    internal static bool SetMaximumReceivedUdpEventMessagesProcessed(void* n, byte max) { Ocp1NetworkState.Of(n).MaxUdpEvents = max; return true; }
    internal static bool JoinUdpNotificationMulticastGroup(void* n, global::Ocp1NetworkAddress* a) { return Ocp1NetworkState.Of(n).MulticastGroup(a, true); }
    internal static bool LeaveUdpNotificationMulticastGroup(void* n, global::Ocp1NetworkAddress* a) { return Ocp1NetworkState.Of(n).MulticastGroup(a, false); }
    internal static bool IsSessionIDValid(void* n, ushort sessionID) { return Ocp1NetworkState.Of(n).IsSessionIDValid(sessionID); }
}

/// <summary>Native half of Oca.Ocp1.Ocp1TcpControlNetwork: the same OCP.1 functions.</summary>
internal unsafe struct Ocp1TcpControlNetwork
{
    internal IntPtr Model;

    internal static ushort UdpNotificationSocketPort(void* n) { return Ocp1Network.UdpNotificationSocketPort(n); }
    internal static ushort SecureListenSocketPort(void* n) { return Ocp1Network.SecureListenSocketPort(n); }
    internal static ushort InsecureListenSocketPort(void* n) { return Ocp1Network.InsecureListenSocketPort(n); }
    internal static byte MaximumReceivedUdpEventMessagesProcessed(void* n) { return Ocp1Network.MaximumReceivedUdpEventMessagesProcessed(n); }
    internal static bool OpenUdpNotificationSocket(void* n, ushort port) { return Ocp1Network.OpenUdpNotificationSocket(n, port); }
    internal static bool CloseUdpNotificationSocket(void* n) { return Ocp1Network.CloseUdpNotificationSocket(n); }
    internal static bool SetMaximumReceivedUdpEventMessagesProcessed(void* n, byte max) { return Ocp1Network.SetMaximumReceivedUdpEventMessagesProcessed(n, max); }
    internal static bool JoinUdpNotificationMulticastGroup(void* n, global::Ocp1NetworkAddress* a) { return Ocp1Network.JoinUdpNotificationMulticastGroup(n, a); }
    internal static bool LeaveUdpNotificationMulticastGroup(void* n, global::Ocp1NetworkAddress* a) { return Ocp1Network.LeaveUdpNotificationMulticastGroup(n, a); }
    internal static bool IsSessionIDValid(void* n, ushort sessionID) { return Ocp1Network.IsSessionIDValid(n, sessionID); }
}

namespace Oca.Ocp1
{
    using System.Collections.Generic;
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;

    public partial class Ocp1Network
    {
        /// <summary>AES70-3 DNS-SD service types of OCP.1 over TCP and over TLS.</summary>
        public const string InsecureRegistrationType = global::Ocp1NetworkState.InsecureType;
        public const string SecureRegistrationType = global::Ocp1NetworkState.SecureType;

        /// <summary>
        /// Hosts an OCP.1 (Ethernet, OCP.1 control protocol) network in the director, listening on the interfaces of
        /// networkPorts and registered with the DNS-SD of ocp1HostInterface once started.
        /// </summary>
        protected unsafe Ocp1Network(OcfHostInterface ocfHostInterface, Ocp1HostInterface ocp1HostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, IList<Ocp1NetworkSystemInterfaceID> networkPorts)
        {
            if (null == director)
                throw new ArgumentNullException("director");
            var interfaces = new List<global::OcaNetworkSystemInterfaceIDModel>();
            var indexes = new List<uint>();
            foreach (Ocp1NetworkSystemInterfaceID port in networkPorts ?? new Ocp1NetworkSystemInterfaceID[0])
            {
                var native = (global::Ocp1NetworkSystemInterfaceID*)port.op_Implicit();
                interfaces.Add(NativeRecords.Of<global::OcaNetworkSystemInterfaceIDModel>(native));
                indexes.Add(global::Ocp1NetworkSystemInterfaceID.InterfaceIndex(native));
            }
            var model = new global::OcaNetworkModel(1, null, 1, 0, interfaces.ToArray()) { ONo = (uint)objectNumber, Lockable = (bool)lockable, Role = "Ocp1Network" };
            Native = (global::OcaRoot*)global::OcaDirectorNative.Host<global::Ocp1Network>(director.op_Implicit(), model);
            global::Ocp1NetworkState state = global::Ocp1NetworkState.Of(Native);
            state.Host = null == ocp1HostInterface ? null : NativeModule.Of(ocp1HostInterface.op_Implicit());
            state.InterfaceIndexes.AddRange(indexes);
            GC.KeepAlive(networkPorts);
        }

        /// <summary>The object as an OCP.1 network (a wrapper that leaves the object), or null when it is none.</summary>
        public static unsafe Ocp1Network TryCast(IOcaRoot root)
        {
            OcaRootModel model = (root as Oca.Occ.ControlClasses.OcaRoot)?.Model;
            return model?.Wrapper is Ocp1Network ? new Ocp1Network(model.New<global::Ocp1Network>()) : null;
        }

        /// <summary>Readies the network; maxPduSize (0: keep) limits the PDUs its engine takes. The three limits sized the native pools.</summary>
        public unsafe bool Initialize(uint limit1, uint limit2, uint limit3, uint maxPduSize)
        {
            return global::Ocp1NetworkState.Of(Native).Initialize(maxPduSize);
        }

        /// <summary>Starts listening for controllers and registers the service with DNS-SD.</summary>
        public unsafe OcaStatus Startup()
        {
            return global::Ocp1NetworkState.Of(Native).Startup() ? OcaStatus.OK : OcaStatus.ProcessingFailed;
        }

        /// <summary>Withdraws the DNS-SD registration.</summary>
        public unsafe OcaStatus Shutdown()
        {
            return global::Ocp1NetworkState.Of(Native).Shutdown() ? OcaStatus.OK : OcaStatus.InvalidRequest;
        }

        /// <summary>Ends the network's OCP.1 side: registrations and the UDP notification socket.</summary>
        public unsafe void Teardown()
        {
            global::Ocp1NetworkState state = global::Ocp1NetworkState.Of(Native);
            state.Shutdown();
            state.CloseUdpNotificationSocket();
        }

        /// <summary>Sends the AES70-3 reset message with resetKey to port of the device at the other end of the session.</summary>
        public unsafe bool SendResetMessageToDevice(OcaSessionID sessionID, OcaUint16 port, OcaBlobFixedLen resetKey)
        {
            if (null == (object)resetKey)
                throw new ArgumentNullException("resetKey");
            byte[] key = Array.ConvertAll(resetKey.GetValue(), b => (byte)b);
            return global::Ocp1NetworkState.Of(Native).SendResetMessage((ushort)sessionID, (ushort)port, key);
        }
    }
}

// Stand-in for the Bonjour (DNS-SD) service: the multicast DNS socket (224.0.0.251:5353, RFC 6762)
// bound to one network interface.
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

namespace Mdns
{
    internal sealed class MdnsSocket : IDisposable
    {
        private static readonly IPEndPoint s_group = new IPEndPoint(IPAddress.Parse("224.0.0.251"), 5353);

        private readonly Socket m_socket;
        private readonly Action<DnsMessage, IPEndPoint> m_received;
        private volatile bool m_closed;

        public MdnsSocket(int ifIndex, Action<DnsMessage, IPEndPoint> received)
        {
            m_received = received;
            LocalAddress = InterfaceAddress(ifIndex);
            // Only IPv4 and its multicast group are used here, while Bonjour also runs multicast
            // DNS over IPv6.
            m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            m_socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            m_socket.Bind(new IPEndPoint(IPAddress.Any, s_group.Port));
            m_socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(s_group.Address, LocalAddress));
            m_socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, LocalAddress.GetAddressBytes());
            m_socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 255);
            m_socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastLoopback, true);
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // Linux hands a socket bound to the any-address the group's traffic of every
                // interface; IP_MULTICAST_ALL 0 keeps only that of the interface it joined on.
                int off = 0;
                setsockopt(m_socket.Handle, 0, 49, ref off, sizeof(int));
            }
            new Thread(Receive) { Name = "MdnsReceive", IsBackground = true }.Start();
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int setsockopt(IntPtr socket, int level, int name, ref int value, int length);

        /// <summary>The IPv4 address of the interface the socket sends and listens on.</summary>
        public IPAddress LocalAddress { get; private set; }

        public void Send(DnsMessage message)
        {
            if (!m_closed)
            {
                m_socket.SendTo(message.ToBytes(), s_group);
            }
        }

        public void Dispose()
        {
            m_closed = true;
            m_socket.Close();
        }

        private void Receive()
        {
            var buffer = new byte[9000];
            while (!m_closed)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                int length;
                try
                {
                    length = m_socket.ReceiveFrom(buffer, ref from);
                }
                catch (SocketException)
                {
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                DnsMessage message;
                try
                {
                    message = DnsMessage.Parse(buffer, length);
                }
                catch (Exception)
                {
                    continue;
                }
                m_received(message, (IPEndPoint)from);
            }
        }

        /// <summary>The first IPv4 address of the interface with that index; index 0 takes the first multicast-capable interface that is up.</summary>
        private static IPAddress InterfaceAddress(int ifIndex)
        {
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (!nic.Supports(NetworkInterfaceComponent.IPv4))
                {
                    continue;
                }
                IPInterfaceProperties properties = nic.GetIPProperties();
                int index = properties.GetIPv4Properties().Index;
                bool match = ifIndex == 0
                    ? nic.OperationalStatus == OperationalStatus.Up && nic.SupportsMulticast && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback
                    : index == ifIndex;
                if (match)
                {
                    foreach (UnicastIPAddressInformation address in properties.UnicastAddresses)
                    {
                        if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            return address.Address;
                        }
                    }
                }
            }
            throw new ArgumentException("No IPv4 network interface with index " + ifIndex, "ifIndex");
        }
    }
}

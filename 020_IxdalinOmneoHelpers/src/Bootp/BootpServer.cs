/*
 * Runs a small BOOTP/DHCP address server on one IPv4 address. Initialize binds a UDP socket and
 * starts two threads. The listener parses each packet with BootpMessage.Create, picks an address
 * for each request from a private range derived from the server's own address, broadcasts a reply
 * and queues a notification. The notifier drains that queue and raises BootRequest, so event
 * handlers run off the listener thread. Leases are kept per hardware address, stamped with a
 * shared stopwatch, and dropped once older than the lease time. Teardown, also run by Dispose,
 * stops both threads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Ixdalin.Omneo.Helpers.Bootp
{
    public class BootpServer : BaseClass
    {
        #region Constants
        private const string BOOT_FILE_NAME = "boot.img";	// relative to TFTP server root
        private const int DEFAULTBOOTPSERVERPORT = 67;
        private const int DEFAULTBOOTPCLIENTPORT = 68;
        /// <summary>
        /// Milliseconds Teardown waits for each thread before aborting it.
        /// </summary>
        private const int THREADJOINTIMEOUT = 3000;
        #endregion

        #region Private types
        /// <summary>
        /// One lease: the address given to a hardware address and the stopwatch time in
        /// milliseconds at which it was last granted or renewed.
        /// </summary>
        private sealed class AssignmentData
        {
            public AssignmentData(IPAddress ipAddress, long timestamp)
            {
                IPAddress = ipAddress;
                m_timestamp = timestamp;
            }

            public IPAddress IPAddress { get; }

            public long Timestamp
            {
                get
                {
                    return m_timestamp;
                }
                set
                {
                    m_timestamp = value;
                }
            }
            private long m_timestamp;
        }
        #endregion

        #region Private data members
        /// <summary>
        /// Lease time in seconds; it is also the socket's receive timeout, so the sweep for expired
        /// leases still runs when no packets arrive.
        /// </summary>
        private readonly int m_maxLeaseTime;
        private readonly IPAddress m_ipAddress;
        private readonly int m_serverPort;
        private readonly int m_clientPort;
        private UdpClient m_server;
        private bool m_done;
        private Thread m_listenThread;
        /// <summary>
        /// Leases keyed by hardware address; read and changed only on the listener thread
        /// (Listener, IsAddressFreeAndInRange, GetFreeAddress), and it has no lock.
        /// </summary>
        private readonly Dictionary<PhysicalAddress, AssignmentData> m_assignedAddresses = new Dictionary<PhysicalAddress, AssignmentData>();
        /// <summary>
        /// First address of the pool, set by DetermineBaseClientAddress; pool addresses are this
        /// plus an offset.
        /// </summary>
        private byte[] m_baseClientAddress;
        /// <summary>
        /// Next offset GetFreeAddress tries; it persists between calls, so addresses are handed out
        /// in turn instead of always from the start.
        /// </summary>
        private int m_currentClientAddressOffset;
        /// <summary>
        /// Number of offsets in the pool, 2 to the power of the host bits.
        /// </summary>
        private int m_maximumClientAddressOffset;
        /// <summary>
        /// Carries request results from the listener to the notification thread; created by
        /// Initialize when no socket exists and dropped by Teardown.
        /// </summary>
        private BlockingQueue<BootpRequestEventArgs> m_notificationQueue;
        private Thread m_notificationThread;
        /// <summary>
        /// Started by Initialize; its elapsed milliseconds stamp leases and set the expiry cut-off.
        /// </summary>
        private Stopwatch m_timer;
        #endregion

        #region Events
        /// <summary>
        /// Raised on the notification thread once per parsed request, whether or not a reply was
        /// sent.
        /// </summary>
        public event EventHandler<BootpRequestEventArgs> BootRequest;
        #endregion

        #region Contructor(s)
        public BootpServer(int maxLeaseTime, IPAddress ipAddress) : this (maxLeaseTime, ipAddress, DEFAULTBOOTPSERVERPORT, DEFAULTBOOTPCLIENTPORT)
        {
        }
        /// <summary>
        /// Rejects a non-positive lease time and any address that is not IPv4, then fixes the
        /// address pool from the server's address; the ports are not checked.
        /// </summary>
        public BootpServer(int maxLeaseTime, IPAddress ipAddress, int serverPort, int clientPort)
        {
            if(maxLeaseTime <= 0)
            {
                throw new ArgumentOutOfRangeException("maxLeaseTime", "The value should be larger than 0");
            }
            if(ipAddress == null)
            {
                throw new ArgumentNullException("ipAddress");
            }
            if(AddressFamily.InterNetwork != ipAddress.AddressFamily)
            {
                throw new ArgumentOutOfRangeException("ipAddress", "Only address family InterNetwork supported");
            }
            m_maxLeaseTime = maxLeaseTime;
            m_ipAddress = ipAddress;
            m_serverPort = serverPort;
            m_clientPort = clientPort;
            DetermineBaseClientAddress();
        }
        #endregion

        #region Public method(s)
        /// <summary>
        /// The queue is created only when no socket exists, which holds on the first call and after
        /// Teardown. m_done is cleared before the threads start, so they loop until Teardown sets
        /// it.
        /// </summary>
        public void Initialize()
        {
            m_done = false;
            m_timer = new Stopwatch();
            m_timer.Start();
            if (m_server == null)
            {
                m_notificationQueue = new BlockingQueue<BootpRequestEventArgs>();
            }
            IPEndPoint endpoint = new IPEndPoint(m_ipAddress, m_serverPort);
            // On Unix the socket is tied to the interface that holds the address (see
            // BindToInterface); elsewhere it is bound to the address directly.
            m_server = Environment.OSVersion.Platform == PlatformID.Unix ? BindToInterface(endpoint) : new UdpClient(endpoint);
            // Receive gives up after the lease time with a SocketException, which Listener
            // catches, so the expiry sweep still runs on a quiet network.
            m_server.Client.ReceiveTimeout = m_maxLeaseTime * 1000;
            // Needed because replies are sent to the limited broadcast address.
            m_server.EnableBroadcast = true;
            m_listenThread = new Thread(Listener) {Name = "BootpServerListenThread"};
            m_listenThread.Start();
            m_notificationThread = new Thread(RunNotifications) {Name = "BootpServerNotificationThread"};
            m_notificationThread.Start();
        }

        /// <summary>
        /// Sets m_done, closes the socket the listener receives on and closes the queue the
        /// notifier waits on, then gives each thread three seconds to finish before aborting it.
        /// Every step checks for null, so it can run more than once or before Initialize.
        /// </summary>
        public void Teardown()
        {
            m_done = true;
            if (m_server != null)
            {
                m_server.Close();
                m_server = null;
            }
            m_notificationQueue?.Close();
            if (m_notificationThread != null)
            {
                if (!m_notificationThread.Join(THREADJOINTIMEOUT))
                {
                    m_notificationThread.Abort();
                }
                m_notificationThread = null;
            }
            if (m_listenThread != null)
            {
                if (!m_listenThread.Join(THREADJOINTIMEOUT))
                {
                    m_listenThread.Abort();
                }
                m_listenThread = null;
            }
            m_notificationQueue = null;
            m_timer?.Stop();
        }
        #endregion

        #region Private method(s)
        /// <summary>
        /// Linux hands broadcasts only to sockets bound to the any-address. This one is bound there
        /// and to the interface that holds the address (SO_BINDTODEVICE), so it hears and answers
        /// broadcasts on that interface alone, as a socket bound to the address does on Windows.
        /// An address that no interface holds fails as it does there.
        /// </summary>
        private static UdpClient BindToInterface(IPEndPoint endpoint)
        {
            // Picks the first interface whose unicast addresses include the endpoint address.
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.GetIPProperties().UnicastAddresses.Any(a => a.Address.Equals(endpoint.Address)));
            if (nic == null)
            {
                return new UdpClient(endpoint);
            }
            UdpClient client = new UdpClient(AddressFamily.InterNetwork);
            // The interface name is passed as a NUL-terminated ASCII string, with a length that
            // includes the terminator.
            byte[] name = Encoding.ASCII.GetBytes(nic.Name + "\0");
            setsockopt(client.Client.Handle, 1, 25, name, name.Length);   // SOL_SOCKET, SO_BINDTODEVICE
            client.Client.Bind(new IPEndPoint(IPAddress.Any, endpoint.Port));
            return client;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int setsockopt(IntPtr socket, int level, int name, byte[] value, int length);

        /// <summary>
        /// Loops until m_done: it receives one packet, handles it, then sweeps expired leases. The
        /// sweep runs after every packet and after every receive timeout.
        /// </summary>
        private void Listener()
        {
            while (!m_done)
            {
                try
                {
                    if (m_server != null)
                    {
                        IPEndPoint endpoint = null;
                        // Create returns null for packets it cannot classify; those are logged
                        // with the sender's address.
                        BootpMessage message = BootpMessage.Create(m_server.Receive(ref endpoint));
                        if (message != null)
                        {
                            switch (message.Type)
                            {
                                case BootpMessage.MessageType.Request:
                                    OmneoHelpersLogger.LogInfo(string.Format(CultureInfo.InvariantCulture, "Received request for hardware address {0}", message.HardwareAddress));
                                    BootpVendorOptions vendorOptions = message.VendorOptions;
                                    BootpDHCPMessageTypeOption optionDhcpMessageType = null;
                                    BootpRequestedIPAddressOption optionRequestedIpAddress = null;
                                    BootpParameterRequestListOption optionParameterRequestList = null;
                                    if(vendorOptions != null)
                                    {
                                        // Keeps the first option of each kind in the list and
                                        // ignores later duplicates.
                                        foreach(BootpOption option in vendorOptions.Options)
                                        {
                                            if(optionDhcpMessageType == null)
                                                optionDhcpMessageType = option as BootpDHCPMessageTypeOption;
                                            if(optionRequestedIpAddress == null)
                                            {
                                                optionRequestedIpAddress = option as BootpRequestedIPAddressOption;
                                            }
                                            if(optionParameterRequestList == null)
                                            {
                                                optionParameterRequestList = option as BootpParameterRequestListOption;
                                            }
                                        }
                                    }
                                    IPAddress assignedAddress = null;
                                    // The address is chosen in this order: an existing lease for
                                    // this hardware address (renewed); then the client's own
                                    // ciaddr if free and in range; then the address in a DHCP
                                    // Request's requested-address option if free and in range;
                                    // otherwise the next free pool address. If none fits,
                                    // assignedAddress stays null and no reply is sent.
                                    if (message.HardwareAddress != null)
                                    {
                                        AssignmentData previousAssignment;
                                        if (m_assignedAddresses.TryGetValue(message.HardwareAddress, out previousAssignment))
                                        {
                                            OmneoHelpersLogger.LogInfo(string.Format(CultureInfo.InvariantCulture, "Hardware address {0} found in list of assigned addresses", message.HardwareAddress));
                                            assignedAddress = previousAssignment.IPAddress;
                                            // Renewing resets the lease age, so a client that
                                            // keeps asking never expires.
                                            previousAssignment.Timestamp = m_timer?.ElapsedMilliseconds ?? 0;
                                        }
                                        else if (IsAddressFreeAndInRange(message.ClientAddress))
                                        {
                                            OmneoHelpersLogger.LogInfo(string.Format(CultureInfo.InvariantCulture, "Client address {0} of {1} free and in range", message.ClientAddress, message.HardwareAddress));
                                            assignedAddress = message.ClientAddress;
                                            m_assignedAddresses.Add(message.HardwareAddress, new AssignmentData(assignedAddress, m_timer?.ElapsedMilliseconds ?? 0));
                                        }
                                        else if (optionDhcpMessageType != null && optionDhcpMessageType.Type == BootpDHCPMessageTypeOption.MessageType.DhcpRequest &&
                                                 optionRequestedIpAddress != null && IsAddressFreeAndInRange(optionRequestedIpAddress.RequestedAddress))
                                        {
                                            OmneoHelpersLogger.LogInfo(string.Format(CultureInfo.InvariantCulture, "DHCP requested address {0} of {1} free and in range", optionRequestedIpAddress.RequestedAddress, message.HardwareAddress));
                                            assignedAddress = optionRequestedIpAddress.RequestedAddress;
                                            m_assignedAddresses.Add(message.HardwareAddress, new AssignmentData(assignedAddress, m_timer?.ElapsedMilliseconds ?? 0));
                                        }
                                        else
                                        {
                                            // get new address
                                            assignedAddress = GetFreeAddress();
                                            if (assignedAddress != null)
                                            {
                                                OmneoHelpersLogger.LogInfo(string.Format(CultureInfo.InvariantCulture, "Free address {0} assigned to {1}", assignedAddress, message.HardwareAddress));
                                                m_assignedAddresses.Add(message.HardwareAddress, new AssignmentData(assignedAddress, m_timer?.ElapsedMilliseconds ?? 0));
                                            }
                                        }
                                    }
                                    if (assignedAddress != null)
                                    {
                                        // Echoes htype, xid, flags and chaddr so the client can
                                        // match the reply to its request; siaddr is this server's
                                        // address and giaddr is left empty.
                                        BootpReplyMessage reply = new BootpReplyMessage(message.HardwareAddressType, message.TransactionId, message.Flags, message.HardwareAddress, assignedAddress, m_ipAddress, null, Dns.GetHostName(), BOOT_FILE_NAME);
                                        if (vendorOptions != null)
                                        {
                                            // Options are answered only when the request carried a
                                            // vendor area, and the request's magic cookie is
                                            // echoed.
                                            BootpVendorOptions replyVendorOptions = new BootpVendorOptions(vendorOptions.MagicCookie);
                                            if(optionDhcpMessageType != null)
                                            {
                                                // send OFFER to a DISCOVER, else ACK
                                                replyVendorOptions.AddOption(new BootpDHCPMessageTypeOption(optionDhcpMessageType.Type == BootpDHCPMessageTypeOption.MessageType.DhcpDiscover ? BootpDHCPMessageTypeOption.MessageType.DhcpOffer : BootpDHCPMessageTypeOption.MessageType.DhcpAck));
                                            }
                                            if(optionParameterRequestList != null && optionParameterRequestList.Parameters.Contains(BootpOption.OptionId.HostName))
                                            {
                                                replyVendorOptions.AddOption(new BootpHostNameOption(Dns.GetHostName()));
                                            }
                                            reply.VendorOptions = replyVendorOptions;
                                        }
                                        byte[] replyData = reply.GetMarshalledData();
                                        // Sent to the limited broadcast address on the client
                                        // port, since the client may not have an address yet.
                                        m_server?.Send(replyData, replyData.Length, IPAddress.Broadcast.ToString(), m_clientPort);
                                    }
                                    // Queued for every request, with state ReplyNotSent when no
                                    // address was found; RunNotifications raises the event later.
                                    BootpRequestEventArgs args = new BootpRequestEventArgs(assignedAddress != null ? BootpRequestState.ReplySent : BootpRequestState.ReplyNotSent, message.HardwareAddress, message.SecondsBooting, message.ClientAddress, assignedAddress);
                                    m_notificationQueue?.Enqueue(args);
                                    break;
                                case BootpMessage.MessageType.Reply:
                                    OmneoHelpersLogger.LogInfo(string.Format(CultureInfo.InvariantCulture, "Reply message received from {0}", endpoint.Address));
                                    break;
                            }
                        }
                        else
                        {
                            OmneoHelpersLogger.LogWarning(string.Format(CultureInfo.InvariantCulture, "Unknown message received from {0}", endpoint.Address));
                        }
                    }
                }
                catch (SocketException)
                {
                    OmneoHelpersLogger.LogInfo("Socket connection closed");
                }
                // Leases stamped earlier than now minus the lease time are removed. Example: a 60
                // s lease and 100000 ms elapsed give a cut-off of 40000, so an entry stamped 39000
                // goes and one stamped 41000 stays. With no stopwatch, the cut-off is near
                // long.MaxValue and every entry is removed.
                long maximumAge = (m_timer?.ElapsedMilliseconds ?? long.MaxValue) - m_maxLeaseTime * 1000L;
                // Keys are collected first, because removing entries while enumerating the
                // dictionary would throw.
                List<PhysicalAddress> addressesToRemove = new List<PhysicalAddress>();
                OmneoHelpersLogger.LogInfo(string.Format(CultureInfo.InvariantCulture, "Cleaning up list of {0} assigned addresses", m_assignedAddresses.Count));
                foreach (PhysicalAddress key in m_assignedAddresses.Keys)
                {
                    if (m_assignedAddresses[key].Timestamp.CompareTo(maximumAge) < 0)
                    {
                        addressesToRemove.Add(key);
                    }
                }
                foreach (PhysicalAddress key in addressesToRemove)
                {
                    OmneoHelpersLogger.LogInfo(string.Format(CultureInfo.InvariantCulture, "Removing hardware address {0} from list of assigned addresses", key));
                    m_assignedAddresses.Remove(key);
                }
            }
        }

        /// <summary>
        /// Takes queued results and raises BootRequest on this thread until m_done is set; an
        /// InvalidOperationException from the queue is swallowed and the loop checks m_done again.
        /// </summary>
        private void RunNotifications()
        {
            while(!m_done)
            {
                try
                {
                    BootpRequestEventArgs e = m_notificationQueue?.Dequeue();
                    if (e != null)
                    {
                        BootRequest?.Invoke(this, e);
                    }
                }
                catch (InvalidOperationException)
                {
                    // ignore
                }
            }
        }

        private bool IsAddressFreeAndInRange(IPAddress address)
        {
            bool addressFreeAndInRange = true;
            if (address != null)
            {
                if (m_ipAddress.Equals(address))
                {
                    addressFreeAndInRange = false;
                }
                else
                {
                    bool addressInRange = false;
                    byte[] baseAddress = m_ipAddress.GetAddressBytes();
                    byte[] addressBytes = address.GetAddressBytes();
                    switch (baseAddress[0])
                    {
                        case 0x0a:
                            addressInRange = addressBytes[0] == 0x0a;
                            break;
                        case 0xac:
                            addressInRange = addressBytes[0] == 0xac && addressBytes[1] >= 0x10 && addressBytes[1] <= 0x1f;
                            break;
                        case 0xc0:
                            addressInRange = addressBytes[0] == 0xc0 && addressBytes[1] == 0xa8;
                            break;
                        case 0xa9:
                            // For a 169.x server only 169.254.255.x counts, matching the
                            // 256-offset pool that DetermineBaseClientAddress builds.
                            addressInRange = addressBytes[0] == 0xa9 && addressBytes[1] == 0xfe && addressBytes[2] == 0xff;
                            break;
                    }
                    if (addressInRange)
                    {
                        // Linear scan over all leases, one per hardware address.
                        foreach (AssignmentData assignment in m_assignedAddresses.Values)
                        {
                            if (assignment.IPAddress.Equals(address))
                            {
                                addressFreeAndInRange = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        addressFreeAndInRange = false;
                    }
                }
            }
            else
            {
                addressFreeAndInRange = false;
            }
            return addressFreeAndInRange;
        }

        private void DetermineBaseClientAddress()
        {
            m_baseClientAddress = m_ipAddress.GetAddressBytes();
            byte netMask = 0;
            switch (m_baseClientAddress[0])
            {
                case 0x0a:
                    m_baseClientAddress[1] = 0;
                    m_baseClientAddress[2] = 0;
                    m_baseClientAddress[3] = 0;
                    netMask = 32 - 8;
                    break;
                case 0xac:
                    m_baseClientAddress[1] = 16;
                    m_baseClientAddress[2] = 0;
                    m_baseClientAddress[3] = 0;
                    netMask = 32 - 12;
                    break;
                case 0xc0:
                    m_baseClientAddress[2] = 0;
                    m_baseClientAddress[3] = 0;
                    netMask = 32 - 16;
                    break;
                case 0x0a9:
                    m_baseClientAddress[1] = 0xfe;
                    m_baseClientAddress[2] = 0xff;
                    m_baseClientAddress[3] = 0;
                    netMask = 32 - 24;
                    break;
            }
            m_maximumClientAddressOffset = (int)Math.Pow(2, netMask);
        }

        /// <summary>
        /// Tries offsets from m_currentClientAddressOffset, wrapping to 0 at the pool size, and
        /// returns the first candidate that IsAddressFreeAndInRange accepts, or null. Candidates
        /// whose last byte is 0 or 255 are skipped. The scan stops one offset before where it
        /// began, so a one-offset pool returns null without trying anything.
        /// </summary>
        private IPAddress GetFreeAddress()
        {
            IPAddress freeAddress = null;
            byte[] newIpAddress = new byte[m_baseClientAddress?.Length ?? 4];
            int stopAddress = m_currentClientAddressOffset - 1;
            if (stopAddress < 0)
            {
                stopAddress = m_maximumClientAddressOffset - 1;
            }
            while (freeAddress == null && (m_currentClientAddressOffset < m_maximumClientAddressOffset && m_currentClientAddressOffset != stopAddress))
            {
                if (m_baseClientAddress != null) Array.Copy(m_baseClientAddress, newIpAddress, m_baseClientAddress.Length);
                // from https://tools.ietf.org/html/rfc5735:
                // Address Block 127.0.0.0/8 This block is assigned for use as
                // the Internet host loopback address.  A datagram sent by a
                // higher level protocol to an address anywhere within this
                // block loops back inside the host.  This is ordinarily
                // implemented using only 127.0.0.1/32 for loopback, but no
                // addresses within this block should ever appear on any
                // network anywhere.

                // Address Block 0.0.0.0/8 This is unit of the total IPv4 addresses, used for addressing nodes 
                // on "this" network. This is only valid as a source address.
                newIpAddress[0] += (byte)((m_currentClientAddressOffset >> 24) & 0xff);
                newIpAddress[1] += (byte)((m_currentClientAddressOffset >> 16) & 0xff);
                newIpAddress[2] += (byte)((m_currentClientAddressOffset >> 8) & 0xff);
                newIpAddress[3] += (byte)((m_currentClientAddressOffset) & 0xff);

                // From http://en.wikipedia.org/wiki/IP_address:
                // By CIDR definition, the address where the bits reserved for host addressing are all '0' is reserved as the network address. 
                // In practice 192.168.1.0, with netmask 255.255.255.0, may be allocated as a subnet designated for hosts with addresses in 
                // 192.168.1.1 to 192.168.1.254 whereas 192.168.1.255 is used as a local broadcast address.
                // From RFC 5735
                // 0.0.0.0 (Source Only Broadcast)
                // 255.255.255.255 (Destination Only)
                if (newIpAddress[3] != 0 && newIpAddress[3] != 255)
                {
                    IPAddress potentialAddress = new IPAddress(newIpAddress);
                    if (IsAddressFreeAndInRange(potentialAddress))
                    {
                        freeAddress = potentialAddress;
                    }
                }
                // The offset advances even when an address is found, so the next call starts after
                // it.
                m_currentClientAddressOffset++;
                if (m_currentClientAddressOffset >= m_maximumClientAddressOffset)
                {
                    // reset next available IP address offset
                    m_currentClientAddressOffset = 0;
                }
            }
            return freeAddress;
        }

        /// <summary>
        /// Teardown runs only for an explicit dispose, and only if this object is not already
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!Disposed)
                {
                    if (disposing)
                    {
                        // Free resources held by this object
                        Teardown();
                    }
                }
            }
            finally
            {
                // Always call base class method
                base.Dispose(disposing);
            }
        }
        #endregion
    }

}

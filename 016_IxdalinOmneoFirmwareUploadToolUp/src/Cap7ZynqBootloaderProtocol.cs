/*
 * Sends framed UDP commands to a device's bootloader and reads back its status replies. Initialize
 * binds a socket to a local address and starts a background thread that polls it and pushes each
 * received datagram into a blocking queue, and GetStatus is the only caller that takes from that
 * queue. PrepareCommand fills the first two bytes of each command with the total length and a
 * CRC-8 of the rest, then SendCommand resolves the target name and sends to a fixed port. The
 * receive thread flags socket errors, and GetStatus answers that flag by tearing down and
 * rebuilding the socket, thread and queue.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Oca.HostInterface.Interfaces;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload.Cap7Zynq
{
    public class Cap7ZynqBootloaderProtocol : Helpers.BaseClass
    {
        /// <summary>
        /// Set only after the socket is bound and the receive thread started; every public command
        /// checks it and returns false while it is clear.
        /// </summary>
        private bool m_bInitialized;

        /// <summary>
        /// Remote UDP port every command is sent to; replies arrive on the ephemeral local port
        /// chosen at bind time.
        /// </summary>
        private const ushort CAP7CMD_SERVICE_PORT = 55000;
        private UdpClient m_udpSocket;

        #region private constant declarations

        /// <summary>
        /// Used by Crc8 as the XOR mask applied when the top bit of the 16-bit working value is
        /// set.
        /// </summary>
        private const ushort POLYNOMIAL = 0x8380;

        /// <summary>
        /// Wire layout: byte 0 holds the total message length, byte 1 the CRC, and the command code
        /// and payload start at byte 2.
        /// </summary>
        private const int MSG_HEADER_LENGTH = 2;
        private const int MSG_LENGTH_POS = 0;
        private const int MSG_CRC_POS = 1;

        /// <summary>
        /// The ordinal of each member is written as the command byte, so Connect is 1 and Status is
        /// 5; reordering members changes what is sent.
        /// </summary>
        private enum Cap7Cmd
        {
            None,
            Connect,
            Upgrade,
            Boot,
            Reset,
            Status
        }

        /// <summary>
        /// Value expected in byte 2 of a status reply.
        /// </summary>
        private enum Cap7Response
        {
            Status = 0x85
        }

        /// <summary>
        /// Built by casting byte 3 of a status reply, so the member order has to match the
        /// numbering the device sends.
        /// </summary>
        public enum UpgradeStatus
        {
            Idle,
            ProgSucceeded,
            ProgFailed,
            ProgError,
            ProgTimeout,
            ProgUnknown
        }

        /// <summary>
        /// Cast from byte 4 of a status reply; a reply without that byte is treated as TwoK.
        /// </summary>
        public enum NandType
        {
            TwoK,
            FourK,
            None,
        }

        #endregion

        private Thread m_udpReceiveThread;
        /// <summary>
        /// Cleared by Teardown, or by Run itself after a socket failure, to end the polling loop.
        /// </summary>
        private bool m_bThreadRunning;

        /// <summary>
        /// Filled by the receive thread and drained by GetStatus; replaced with a new instance on
        /// each Initialize.
        /// </summary>
        private Helpers.BlockingQueue<byte[]> m_receivedQueue;

        /// <summary>
        /// Written by the receive thread on a receive error and reset by Initialize; GetStatus
        /// reads it to decide whether to rebuild.
        /// </summary>
        private bool m_bSocketFailure;
        /// <summary>
        /// Kept so Reinitialize can bind again to the same local address.
        /// </summary>
        private IPAddress m_localIPAddress;
        /// <summary>
        /// Target of every send; updated whenever a name resolves to an IPv4 address, reused when
        /// resolution fails, and cleared on Initialize and Teardown.
        /// </summary>
        private string m_lastKnownIPAddress = string.Empty;

        #region public methods/functions

        public Cap7ZynqBootloaderProtocol()
        {
        }

        /// <summary>
        /// Does nothing when already initialized. If binding throws a SocketException the error is
        /// logged and the object stays uninitialized, so every command keeps returning false.
        /// </summary>
        public void Initialize(IPAddress localIPAddress)
        {
            if (!m_bInitialized)
            {
                m_localIPAddress = localIPAddress;
                m_bSocketFailure = false;
                m_receivedQueue = new Helpers.BlockingQueue<byte[]>();

                // Port 0 lets the operating system pick a free local port.
                IPEndPoint localEP = new IPEndPoint(localIPAddress, 0);
                try
                {
                    m_udpSocket = new UdpClient();
                    // Turns off reporting of ICMP port-unreachable as a receive error. Without it,
                    // a send to a device that is not listening makes the next Receive throw and
                    // stops the receive thread. Only Windows reports it on an unconnected socket.
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                        m_udpSocket.Client.IOControl((IOControlCode)SIO_UDP_CONNRESET, new byte[4], null);
                    m_udpSocket.Client.Bind(localEP);
                    m_lastKnownIPAddress = string.Empty;

                    // A background thread does not keep the process alive on exit.
                    m_udpReceiveThread = new Thread(Run)
                    {
                        Name = "CAP7ZynqUdpReceiveThread",
                        IsBackground = true
                    };
                    m_udpReceiveThread.Start();

                    m_bInitialized = true;
                }
                catch (SocketException ex)
                {
                    OcfHostInterface.LogError("Unable to bind UDP socket on {0}:{1} with error {2}",
                        localEP.Address.ToString(), localEP.Port, ex.Message);
                }
            }
        }

        /// <summary>
        /// Stops the receive thread, giving it 250 ms to leave its loop before aborting it, then
        /// disposes the socket and closes the queue. Afterwards Initialize can be called again.
        /// </summary>
        public void Teardown()
        {
            m_bThreadRunning = false;
            if (m_udpReceiveThread != null)
            {
                if (!m_udpReceiveThread.Join(250))
                {
                    m_udpReceiveThread.Abort();
                }
                m_udpReceiveThread = null;
                m_lastKnownIPAddress = string.Empty;
            }

            if (m_udpSocket != null)
            {
                m_udpSocket.Dispose();
                m_udpSocket = null;
            }

            m_receivedQueue?.Close();
            m_receivedQueue = null;

            m_bInitialized = false;
        }

        /// <summary>
        /// Builds a three-byte message of length, CRC and command code 1; with the CRC from
        /// CalculateCRC it goes out as {3, 0x07, 1}. No reply is read.
        /// </summary>
        public bool Connect(string hostOrIpAddress)
        {
            bool result = false;

            if (m_bInitialized)
            {
                byte[] data = new byte[MSG_HEADER_LENGTH + 1];
                data[2] = (byte)Cap7Cmd.Connect;

                result = SendCommand(data, hostOrIpAddress);
            }

            return result;
        }

        /// <summary>
        /// After the command byte the payload is ASCII text of the form "&lt;tftp
        /// address&gt;:&lt;port&gt;;&lt;boot image&gt;;&lt;linux image&gt;;", each field closed by
        /// its separator. The two leading zero bytes reserve the header for PrepareCommand. Returns
        /// false without sending when tftpEndPoint is null.
        /// </summary>
        public bool Upgrade(IPEndPoint tftpEndPoint, string hostOrIpAddress, string bootImage, string linuxImage)
        {
            bool result = false;

            if (m_bInitialized && tftpEndPoint != null)
            {
                byte[] data;

                using (MemoryStream stream = new MemoryStream())
                {
                    stream.WriteByte(0);
                    stream.WriteByte(0);
                    stream.WriteByte((byte)Cap7Cmd.Upgrade);

                    byte[] temp = Encoding.ASCII.GetBytes(tftpEndPoint.Address.ToString());
                    stream.Write(temp, 0, temp.Length);
                    stream.WriteByte((byte)':');

                    // Invariant culture keeps the port as plain ASCII digits whatever the local
                    // settings.
                    temp = Encoding.ASCII.GetBytes(tftpEndPoint.Port.ToString(CultureInfo.InvariantCulture));
                    stream.Write(temp, 0, temp.Length);
                    stream.WriteByte((byte)';');

                    temp = Encoding.ASCII.GetBytes(bootImage);
                    stream.Write(temp, 0, temp.Length);
                    stream.WriteByte((byte)';');

                    temp = Encoding.ASCII.GetBytes(linuxImage);
                    stream.Write(temp, 0, temp.Length);
                    stream.WriteByte((byte)';');

                    data = stream.ToArray();
                }

                result = SendCommand(data, hostOrIpAddress);
            }

            return result;
        }

        /// <summary>
        /// Three-byte message with command code 3; no reply is read.
        /// </summary>
        public bool Boot(string hostOrIpAddress)
        {
            bool result = false;

            if (m_bInitialized)
            {
                byte[] data = new byte[MSG_HEADER_LENGTH + 1];
                data[2] = (byte)Cap7Cmd.Boot;

                result = SendCommand(data, hostOrIpAddress);
            }

            return result;
        }

        /// <summary>
        /// Three-byte message with command code 4; no reply is read.
        /// </summary>
        public bool Reset(string hostOrIpAddress)
        {
            bool result = false;

            if (m_bInitialized)
            {
                byte[] data = new byte[MSG_HEADER_LENGTH + 1];
                data[2] = (byte)Cap7Cmd.Reset;

                result = SendCommand(data, hostOrIpAddress);
            }

            return result;
        }

        /// <summary>
        /// Sends a Status command and waits up to 1000 ms on the queue for the reply; on success
        /// status comes from byte 3 and nandType from byte 4. A missing or too-short reply gives
        /// ProgError, a timeout ProgTimeout, and a socket failure ProgUnknown plus a rebuild, all
        /// returning false. A reply whose byte 2 is not 0x85 leaves status as ProgUnknown yet
        /// returns true.
        /// </summary>
        public bool GetStatus(string hostOrIpAddress, out UpgradeStatus status, out NandType nandType)
        {
            bool result = false;
            status = UpgradeStatus.ProgUnknown;
            nandType = NandType.None;

            if (m_bInitialized)
            {
                byte[] data = new byte[MSG_HEADER_LENGTH + 1];
                data[2] = (byte)Cap7Cmd.Status;

                result = SendCommand(data, hostOrIpAddress);

                if (result)
                {
                    try
                    {
                        // The null-conditional yields null when the queue has been torn down,
                        // which then falls into the response error branch.
                        byte[] response = m_receivedQueue?.Dequeue(1000);
                        if (!m_bSocketFailure)
                        {
                            // At least four bytes are needed: length, CRC, response code and
                            // status value.
                            if (response != null && response.Length >= 4)
                            {
                                if (((byte)Cap7Response.Status) == response[2])
                                {
                                    status = (UpgradeStatus)response[3];
                                    if (response.Length > 4)
                                    {
                                        nandType = (NandType)response[4];
                                    }
                                    else
                                    {
                                        nandType = NandType.TwoK;
                                    }
                                }
                            }
                            else
                            {
                                status = UpgradeStatus.ProgError;
                                nandType = NandType.None;
                                OcfHostInterface.LogError("Status response error {0}.", hostOrIpAddress);
                                result = false;
                            }
                        }
                        else
                        {
                            OcfHostInterface.LogError("Reinitialize due to socket error for {0}.", hostOrIpAddress);
                            // The receive thread has already stopped after the failure, so a new
                            // socket and thread are needed before any further reply can arrive.
                            Reinitialize();
                            status = UpgradeStatus.ProgUnknown;
                            nandType = NandType.None;
                            result = false;
                        }

                    }
                    catch (InvalidOperationException)
                    {
                        // An InvalidOperationException from the dequeue is handled as no reply
                        // within the wait.
                        status = UpgradeStatus.ProgTimeout;
                        nandType = NandType.None;
                        OcfHostInterface.LogError("Status response timeout {0}.", hostOrIpAddress);
                        result = false;
                        if (m_bSocketFailure)
                        {
                            OcfHostInterface.LogError("Reinitialize due to socket error for {0}.", hostOrIpAddress);
                            Reinitialize();
                        }
                    }
                }

            }

            return result;
        }

        #endregion

        /// <summary>
        /// Logs the current target before Teardown clears it, then binds again with the stored
        /// local address.
        /// </summary>
        private void Reinitialize()
        {
            OcfHostInterface.LogError("Reinitialize bootloader adapter for {0}.", m_lastKnownIPAddress);
            Teardown();
            Initialize(m_localIPAddress);
        }

        /// <summary>
        /// Polls instead of blocking in Receive, checking Available every 100 ms, so clearing
        /// m_bThreadRunning ends the loop within about one sleep interval. After any receive
        /// exception the loop ends and the failure flag stays set for GetStatus to act on.
        /// </summary>
        private void Run()
        {
            m_bThreadRunning = true;

            while (m_bThreadRunning)
            {
                if (!m_bSocketFailure && m_udpSocket != null && m_udpSocket.Available > 0)
                {
                    try
                    {
                        // Receive overwrites this with the sender's endpoint; the sender is not
                        // checked before queuing.
                        IPEndPoint remoteEP = new IPEndPoint(IPAddress.Any, 0);
                        byte[] newData = m_udpSocket.Receive(ref remoteEP);
                        m_receivedQueue?.Enqueue(newData);
                    }
                    catch (SocketException ex)
                    {
                        m_bSocketFailure = true;
                        OcfHostInterface.LogWarning("UDP socket error while receiving from {0}, err: {1}",
                            m_lastKnownIPAddress, ex.Message);
                    }
                    catch (ArgumentException ex)
                    {
                        m_bSocketFailure = true;
                        OcfHostInterface.LogWarning("Unable to receive UDP data from {0}, err: {1}",
                            m_lastKnownIPAddress, ex.Message);
                    }
                }

                if (m_bSocketFailure)
                {
                    m_bThreadRunning = false;
                }

                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Frames the message, resolves the name, and sends to the last known IPv4 address. The
        /// result only says that the send raised no SocketException; no reply is awaited.
        /// </summary>
        private bool SendCommand(byte[] data, string hostOrIpAddress)
        {
            bool result = false;

            if (PrepareCommand(ref data))
            {
                try
                {
                    // mDNS resolution is tried first; standard DNS is used only when it returns
                    // null.
                    IPAddress mdnsAddress = Mdns.MdnsBrowser.ResolveHost(hostOrIpAddress);
                    IPHostEntry host = mdnsAddress != null ? new IPHostEntry { AddressList = new[] { mdnsAddress } } : Dns.GetHostEntry(hostOrIpAddress);
                    if (host.AddressList.Length > 0)
                    {
                        // Only the first resolved IPv4 address is used, since the socket is IPv4.
                        IPAddress ipv4Address = Array.Find(host.AddressList, a => a.AddressFamily == AddressFamily.InterNetwork);
                        string newAddress = ipv4Address?.ToString();

                        if(!string.IsNullOrEmpty(newAddress) && newAddress != m_lastKnownIPAddress)
                        {
                            m_lastKnownIPAddress = newAddress;
                        }                        
                    }
                }
                catch (ArgumentException)
                {
                    // Resolution failure is not fatal: the address from an earlier successful call
                    // is still used below.
                    OcfHostInterface.LogInfo("Unable to resolve hostname: {0}, using last known IP address {1}", hostOrIpAddress, m_lastKnownIPAddress);
                }
                catch(SocketException)
                {
                    OcfHostInterface.LogInfo("Unable to resolve hostname: {0}, using last known IP address {1}", hostOrIpAddress, m_lastKnownIPAddress);
                }

                // Empty only when no call since Initialize has resolved an IPv4 address.
                if(!string.IsNullOrEmpty(m_lastKnownIPAddress))
                {
                    try
                    {
                        m_udpSocket?.Send(data, data.Length, m_lastKnownIPAddress, CAP7CMD_SERVICE_PORT);
                        result = true;
                    }
                    catch (SocketException ex)
                    {
                        OcfHostInterface.LogError("Unable to send UDP command to: {0}, err = {1}", m_lastKnownIPAddress, ex.Message);
                    }
                }
                else
                {
                    OcfHostInterface.LogError("Unable to resolve hostname: {0}", hostOrIpAddress);
                }
            }

            return result;
        }

        /// <summary>
        /// Fills the two header bytes in place and returns false for null or header-only arrays, in
        /// which case nothing is sent.
        /// </summary>
        private static bool PrepareCommand(ref byte[] data)
        {
            bool result = false;

            // The length byte is the array length cast to byte, which keeps only its low eight
            // bits, so a 300-byte message would record 44.
            if (data != null && data.Length > MSG_HEADER_LENGTH)
            {
                //Set length
                data[MSG_LENGTH_POS] = (byte)data.Length;

                //Calculate CRC for payload (all bytes except first two)
                byte[] crcData = new byte[data.Length - MSG_HEADER_LENGTH];
                // Copying out bytes 2 onward keeps the length and CRC bytes out of the checksum,
                // so writing the length first does not change the CRC.
                Array.Copy(data, MSG_HEADER_LENGTH, crcData, 0, crcData.Length);

                data[MSG_CRC_POS] = CalculateCRC(crcData);

                result = true;
            }

            return result;
        }

        /// <summary>
        /// Folds each byte into the running CRC by XORing it in, moving the result to the high byte
        /// and running eight steps in Crc8; an empty payload yields 0. For the single byte 1, the
        /// working value 0x0100 shifts until bit 15 is set, is XORed to 0x0380 on the last step and
        /// shifted to 0x0700, giving 0x07.
        /// </summary>
        private static byte CalculateCRC(byte[] data)
        {
            byte crc = 0;
            for (int i = 0; i < data.Length; i++)
            {
                crc = Crc8((ushort)(((ushort)(crc ^ data[i])) << 8));
            }

            return crc;
        }

        /// <summary>
        /// Each step XORs the polynomial in when bit 15 is set and then shifts left; the CRC is the
        /// high byte after eight steps.
        /// </summary>
        private static byte Crc8(ushort val)
        {
            for (int i = 0; i < 8; i++)
            {
                if ((val & 0x8000) != 0)
                    val = (ushort)(val ^ POLYNOMIAL);
                val = (ushort)(val << 1);
            }

            return (byte)(val >> 8);
        }

        /// <summary>
        /// Releases only the socket; the receive thread and queue are left for Teardown.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && m_udpSocket != null)
            {
                m_udpSocket.Dispose();
                m_udpSocket = null;
            }

            base.Dispose(disposing);
        }

        //https://stackoverflow.com/a/6847574
        private const uint IOC_IN = 0x80000000;
        /// <summary>
        /// Combined into the Winsock control code used in Initialize to turn off connection-reset
        /// reporting on the UDP socket.
        /// </summary>
        private const uint IOC_VENDOR = 0x18000000;
        private const uint SIO_UDP_CONNRESET = IOC_IN | IOC_VENDOR | 12;
    }
}

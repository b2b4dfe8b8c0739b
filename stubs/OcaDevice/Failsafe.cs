// Stand-in device: what a device in fail-safe mode does besides announcing itself. It asks for an address and
// its boot image over BOOTP (RFC 951) until a server answers, takes the leased address on its interface
// (ip address add ADDRESS/24), pulls the boot file named in the reply over TFTP from the server named there
// and prints its size and CRC. The address goes when the device stops.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Ixdalin.Omneo.Helpers.Bootp;

namespace OcaDevice
{
    internal sealed partial class Device
    {
        private UdpClient m_bootp;
        private string m_leased;

        /// <summary>Starts asking for an address and the boot image.</summary>
        private void StartBoot()
        {
            m_bootp = new UdpClient(AddressFamily.InterNetwork) { EnableBroadcast = true };
            m_bootp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            // Without an address the device hears and sends broadcasts on its one interface: the socket is bound to it.
            byte[] name = Encoding.ASCII.GetBytes(m_o.Interface + "\0");
            setsockopt(m_bootp.Client.Handle, 1, 25, name, name.Length);   // SOL_SOCKET, SO_BINDTODEVICE
            m_bootp.Client.Bind(new IPEndPoint(IPAddress.Any, 68));
            m_bootp.Client.ReceiveTimeout = 2000;
            new Thread(RequestBootImage) { IsBackground = true, Name = "Bootp" }.Start();
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int setsockopt(IntPtr socket, int level, int name, byte[] value, int length);

        private void RequestBootImage()
        {
            // The request and reply are the project's own BOOTP messages (020), as the tool's server reads and writes them.
            long xid = new Random().Next();
            byte[] request = new BootpRequestMessage(BootpMessage.HardwareType.Ethernet, xid, BootpMessage.MessageFlags.Broadcast, new PhysicalAddress(m_o.Mac), 0, 0, IPAddress.Any)
                .GetMarshalledData();
            BootpMessage reply = null;
            try
            {
                while (reply == null)
                {
                    m_bootp.Send(request, request.Length, new IPEndPoint(IPAddress.Broadcast, 67));
                    for (var watch = Stopwatch.StartNew(); reply == null && watch.ElapsedMilliseconds < 2000; )
                    {
                        IPEndPoint from = null;
                        byte[] r;
                        try { r = m_bootp.Receive(ref from); }
                        catch (SocketException) { break; }
                        BootpMessage message = BootpMessage.Create(r);
                        if (message is BootpReplyMessage && message.TransactionId == xid)
                            reply = message;
                    }
                }
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            IPAddress leased = reply.AssignedClientAddress, server = reply.ServerAddress;
            string file = reply.BootFileName;
            Print("leased {0} from {1}, boot file {2}", leased, server, file);
            try
            {
                Ip("add", m_leased = leased + "/24");
                byte[] image = Tftp.Get(new IPEndPoint(server, 69), file, null);
                Print("{0}: {1} bytes received, CRC {2:X8}", file, image.Length, Crc32(image));
            }
            catch (Exception e) when (e is IOException || e is SocketException)
            {
                Print("boot image {0} not received: {1}", file, e.Message);
            }
        }

        /// <summary>Stops asking and gives the leased address back.</summary>
        private void StopBoot()
        {
            m_bootp?.Close();
            if (m_leased != null)
                try { Ip("del", m_leased); } catch (IOException) { }
        }

        private void Ip(string command, string address)
        {
            using (Process ip = Process.Start(new ProcessStartInfo("ip", $"address {command} {address} dev {m_o.Interface}") { UseShellExecute = false, RedirectStandardError = true }))
            {
                string error = ip.StandardError.ReadToEnd();
                ip.WaitForExit();
                if (ip.ExitCode != 0)
                    throw new IOException("ip address " + command + " " + address + ": " + error.Trim());
            }
        }
    }
}

// Stand-in device: the CAP7 bootloader a capsule update reboots the device into. It registers
// _omneo-updt._udp and answers the bootloader's UDP commands: each message is [length, CRC-8, command,
// arguments]; Upgrade ("ip:port;bootImage;linuxImage;") pulls both images over TFTP, Status answers
// [length, CRC-8, 0x85, status, NAND type], Reset restarts the bootloader, Boot leaves it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Oca.Occ.DataTypes.Management;

namespace OcaDevice
{
    internal sealed partial class Device
    {
        private const byte Connect = 1, Upgrade = 2, Boot = 3, Reset = 4, Status = 5, StatusResponse = 0x85;
        /// <summary>Upgrade states as the tool numbers them: 0 idle (the tool's Booted/Idle), 1 succeeded, 2 failed, 4 still programming.</summary>
        private const byte Idle = 0, ProgSucceeded = 1, ProgFailed = 2, ProgTimeout = 4;
        private ushort m_capsuleComponent;

        /// <summary>BeginPassiveComponentUpdate without a server: the device reboots into its bootloader.</summary>
        private void EnterBootloader(ushort component)
        {
            m_capsuleComponent = component;
            new Thread(() => { Thread.Sleep(200); Restart((byte)OcaResetCause.Upgrade, 1000, RunBootloader); }) { IsBackground = true, Name = "Bootloader" }.Start();
        }

        /// <summary>Serves the bootloader protocol until Reset or Boot.</summary>
        private void RunBootloader()
        {
            byte state = Idle;
            using (var socket = new UdpClient(new IPEndPoint(m_o.Address, m_o.BootloaderPort)))
            using (m_mdns.Register(m_o.InterfaceIndex, m_o.Name, "_omneo-updt._udp", m_o.BootloaderPort, null, null, m_o.Name))
            {
                Print("{0} in bootloader: udp {1}:{2} (_omneo-updt._udp)", m_o.Name, m_o.Address, m_o.BootloaderPort);
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] m = socket.Receive(ref from);
                    if (m.Length < 3 || m[0] != m.Length || m[1] != Crc8(m, 2))
                    {
                        Print("bootloader: bad message from {0}", from);
                        continue;
                    }
                    switch (m[2])
                    {
                        case Connect:
                            Print("bootloader: connect from {0}", from);
                            break;
                        case Status:
                            byte[] r = { 5, 0, StatusResponse, state, m_o.Nand };
                            r[1] = Crc8(r, 2);
                            socket.Send(r, r.Length, from);
                            break;
                        case Upgrade:
                            string[] a = Encoding.ASCII.GetString(m, 3, m.Length - 3).Split(';');
                            state = ProgTimeout;
                            Print("bootloader: upgrade from {0}: {1}, {2}", a[0], a[1], a[2]);
                            new Thread(() => state = PullCapsule(a)) { IsBackground = true, Name = "BootloaderUpgrade" }.Start();
                            break;
                        case Reset:
                            Print("bootloader: reset, back in the bootloader");
                            state = Idle;
                            break;
                        case Boot:
                            Print("bootloader: boot, leaving the bootloader");
                            return;
                    }
                }
            }
        }

        /// <summary>Pulls the boot and Linux images from the TFTP server "ip:port"; the capsule's component takes its --after version.</summary>
        private byte PullCapsule(string[] args)
        {
            try
            {
                string[] server = args[0].Split(':');
                var endPoint = new IPEndPoint(IPAddress.Parse(server[0]), int.Parse(server[1]));
                for (int i = 1; i <= 2; i++)
                {
                    byte[] image = Tftp.Get(endPoint, args[i], null);
                    Print("bootloader: {0}: {1} bytes, CRC {2:X8}", args[i], image.Length, Crc32(image));
                    if (i == 2)
                        Take(m_capsuleComponent, image);
                }
                return ProgSucceeded;
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is FormatException || e is IndexOutOfRangeException)
            {
                Print("bootloader: upgrade failed: {0}", e.Message);
                return ProgFailed;
            }
        }

        /// <summary>CRC-8 (polynomial 0x8380 over 16 bits) of the message from offset on.</summary>
        private static byte Crc8(byte[] data, int offset)
        {
            byte crc = 0;
            for (int i = offset; i < data.Length; i++)
            {
                ushort v = (ushort)((crc ^ data[i]) << 8);
                for (int k = 0; k < 8; k++)
                {
                    if ((v & 0x8000) != 0)
                        v ^= 0x8380;
                    v <<= 1;
                }
                crc = (byte)(v >> 8);
            }
            return crc;
        }
    }
}

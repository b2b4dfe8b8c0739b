// Stand-in device: the TFTP client (RFC 1350, read requests in octet mode) a device pulls passive
// component images with, and the passive update the firmware manager starts with it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Oca.Occ.DataTypes.Framework;

namespace OcaDevice
{
    internal static class Tftp
    {
        private const ushort Rrq = 1, Data = 3, Ack = 4, Error = 5;

        /// <summary>Reads file from server (RRQ, then DATA/ACK until a block shorter than 512 bytes); retries each step 5 times.</summary>
        internal static byte[] Get(IPEndPoint server, string file, Action<long> progress)
        {
            using (var socket = new UdpClient(new IPEndPoint(server.Address.AddressFamily == AddressFamily.InterNetwork ? IPAddress.Any : IPAddress.IPv6Any, 0)))
            {
                socket.Client.ReceiveTimeout = 1000;
                var image = new MemoryStream();
                byte[] request = Packet(Rrq, Encoding.ASCII.GetBytes(file + "\0octet\0"));
                IPEndPoint peer = server;
                ushort expected = 1;
                for (int tries = 0; ; )
                {
                    socket.Send(request, request.Length, peer);
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] reply;
                    try { reply = socket.Receive(ref from); }
                    catch (SocketException e) when (e.SocketErrorCode == SocketError.TimedOut)
                    {
                        if (++tries == 5)
                            throw new IOException("TFTP: no answer from " + peer);
                        continue;
                    }
                    if (!from.Address.Equals(server.Address) || reply.Length < 4 || (expected > 1 && from.Port != peer.Port))
                        continue;
                    ushort op = (ushort)(reply[0] << 8 | reply[1]), block = (ushort)(reply[2] << 8 | reply[3]);
                    if (op == Error)
                        throw new IOException("TFTP error " + block + ": " + Encoding.ASCII.GetString(reply, 4, reply.Length - 4).TrimEnd('\0'));
                    if (op != Data)
                        continue;
                    peer = from;
                    request = Packet(Ack, new[] { reply[2], reply[3] });
                    if (block != expected)
                        continue;
                    tries = 0;
                    image.Write(reply, 4, reply.Length - 4);
                    progress?.Invoke(image.Length);
                    expected++;
                    if (reply.Length - 4 < 512)
                    {
                        socket.Send(request, request.Length, peer);
                        return image.ToArray();
                    }
                }
            }
        }

        private static byte[] Packet(ushort op, byte[] body)
        {
            var p = new byte[body.Length + 2];
            p[0] = (byte)(op >> 8);
            p[1] = (byte)op;
            Buffer.BlockCopy(body, 0, p, 2, body.Length);
            return p;
        }
    }

    internal sealed partial class Device
    {
        /// <summary>BeginPassiveComponentUpdate: the device pulls the file from the TFTP server at serverAddress (OCP.1 network address: host, port).</summary>
        private byte PassiveUpdate(ushort component, byte[] serverAddress, string file)
        {
            int p = 0;
            string host = Enc.ReadStr(serverAddress, ref p);
            ushort port = Enc.ReadU16(serverAddress, ref p);
            if (host.Length == 0 && file.Length == 0)
            {
                Print("capsule update of component {0}: rebooting into the bootloader", component);
                EnterBootloader(component);
                return (byte)OcaStatus.OK;
            }
            IPAddress address;
            if (!IPAddress.TryParse(host, out address))
                return (byte)OcaStatus.ParameterError;
            var server = new IPEndPoint(address, port == 0 ? 69 : port);
            Print("passive update of component {0}: pulling {1} from {2}", component, file, server);
            SetState((ushort)(Operational | Updating));
            new Thread(() =>
            {
                try
                {
                    long last = 0;
                    byte[] image = Tftp.Get(server, file, n => { if (n - last >= 1 << 20) Print("  {0} bytes", last = n); });
                    Print("passive update of component {0}: {1} bytes received, CRC {2:X8}", component, image.Length, Crc32(image));
                    // Programming takes a while; the tool polls the Updating state every half second.
                    Thread.Sleep(1000);
                    Take(component, image);
                    SetState(Operational);
                }
                catch (Exception e) when (e is IOException || e is SocketException)
                {
                    Print("passive update of component {0} failed: {1}", component, e.Message);
                    Stack.Call(m_deviceManager, "SetState", true, Operational);
                }
            }) { IsBackground = true, Name = "PassiveUpdate" }.Start();
            return (byte)OcaStatus.OK;
        }
    }
}

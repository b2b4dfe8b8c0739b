// Stand-in device: the TFTP client (RFC 1350, read requests in octet mode) a device pulls passive
// component images with, and the passive update the firmware manager starts with it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Ixdalin.Omneo.Helpers.Tftp;
using Oca.Occ.DataTypes.Framework;

namespace OcaDevice
{
    internal static class Tftp
    {
        /// <summary>Reads file from server (RRQ, then DATA/ACK until a block shorter than 512 bytes); retries each step 5 times.
        /// The packets are the project's own TFTP messages (020), as the tool's server reads and writes them.</summary>
        internal static byte[] Get(IPEndPoint server, string file, Action<long> progress)
        {
            using (var socket = new UdpClient(new IPEndPoint(server.Address.AddressFamily == AddressFamily.InterNetwork ? IPAddress.Any : IPAddress.IPv6Any, 0)))
            {
                socket.Client.ReceiveTimeout = 1000;
                var image = new MemoryStream();
                byte[] request = new TftpRRQMessage(file, "octet").GetMarshalledData();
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
                    if (!from.Address.Equals(server.Address) || (expected > 1 && from.Port != peer.Port))
                        continue;
                    TftpMessage message = TftpMessage.Create(reply);
                    if (message is TftpErrorMessage error)
                        throw new IOException("TFTP error " + (int)error.Error + ": " + error.ErrorMessage);
                    if (!(message is TftpDataMessage data))
                        continue;
                    peer = from;
                    request = new TftpAckMessage(data.BlockId).GetMarshalledData();
                    if (data.BlockId != expected)
                        continue;
                    tries = 0;
                    byte[] block = data.GetData();
                    image.Write(block, 0, block.Length);
                    progress?.Invoke(image.Length);
                    expected++;
                    if (block.Length < 512)
                    {
                        socket.Send(request, request.Length, peer);
                        return image.ToArray();
                    }
                }
            }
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

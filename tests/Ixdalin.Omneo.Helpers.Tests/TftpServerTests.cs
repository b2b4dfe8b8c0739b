/*
 * Runs a TftpServer on loopback with one 1300-byte file and fetches it with a hand-built UDP
 * client. The tests cover a normal download, an unknown file name and a lost ACK. Each fetch
 * starts its own server and client on free ports and disposes both when it returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Ixdalin.Omneo.Helpers.Tftp;
using Xunit;

public class TftpServerTests
{
    /// <summary>
    /// Bytes count 0..255 and wrap around, so a block written at the wrong offset changes the
    /// content and fails the comparison.
    /// </summary>
    private static readonly byte[] Image = Enumerable.Range(0, 1300).Select(i => (byte)i).ToArray();

    // Raw TFTP client: sends an RRQ and ACKs each DATA (and OACK); withholdOnce skips the first ACK of that block.
    private static byte[] Fetch(string fileName, string options, int withholdOnce, out int timesWithheldBlockSeen, out byte[] error)
    {
        timesWithheldBlockSeen = 0;
        error = null;
        using (var server = new TftpServer(IPAddress.Loopback, 0))
        using (var client = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            server.Initialize(1);
            server.AddData("image.bin", Image);
            client.Client.ReceiveTimeout = 5000;
            // An RRQ is opcode 1, then the file name, then the mode "octet", each NUL-terminated.
            // Any options are appended as name\0value\0 pairs.
            byte[] rrq = new byte[] { 0, 1 }.Concat(Encoding.ASCII.GetBytes(fileName + "\0octet\0" + options)).ToArray();
            client.Send(rrq, rrq.Length, server.LocalEndPoint);
            var received = new MemoryStream();
            bool withheld = false;
            while (true)
            {
                IPEndPoint from = null;
                byte[] packet = client.Receive(ref from);
                // The opcode is big-endian in the first two bytes; all opcodes used here fit in
                // the low byte.
                int opcode = packet[1];
                if (opcode == 5)
                {
                    error = packet;
                    return null;
                }
                // An OACK (opcode 6) has no block number, and it is acknowledged as block 0.
                int block = opcode == 6 ? 0 : packet[2] << 8 | packet[3];
                if (block == withholdOnce)
                {
                    timesWithheldBlockSeen++;
                    if (!withheld)
                    {
                        withheld = true;
                        // The first copy of the withheld block is dropped unacknowledged, so the
                        // server has to send it again.
                        continue;
                    }
                }
                if (opcode == 3)
                {
                    received.Write(packet, 4, packet.Length - 4);
                }
                client.Send(new byte[] { 0, 4, (byte)(block >> 8), (byte)block }, 4, from);
                // A DATA payload shorter than 512 bytes ends the transfer. 1300 bytes go out as
                // 512, 512 and 276, so block 3 ends the loop.
                if (opcode == 3 && packet.Length < 4 + 512)
                {
                    return received.ToArray();
                }
            }
        }
    }

    [Fact]
    public void ServesFileInBlocks()
    {
        Assert.Equal(Image, Fetch("image.bin", "", -1, out _, out _));
    }

    [Fact]
    public void MissingFileGetsFileNotFoundError()
    {
        Assert.Null(Fetch("other.bin", "", -1, out _, out byte[] error));
        // ERROR is opcode 5, and error code 1 is "file not found".
        Assert.Equal(new byte[] { 0, 5, 0, 1 }, error.Take(4).ToArray());
    }

    [Fact]
    public void BlockWhoseAckIsLostIsSentAgain()
    {
        // The timeout option is set to 1 and the ACK for block 2 is held back once. The server
        // must resend block 2, so the client sees it twice and still ends up with the whole file.
        byte[] data = Fetch("image.bin", "timeout\01\0", 2, out int seen, out _);
        Assert.Equal(Image, data);
        Assert.Equal(2, seen);
    }
}

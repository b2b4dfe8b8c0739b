using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Ixdalin.Omneo.FirmwareUploadTool.Helpers;
using Xunit;

namespace Ixdalin.Omneo.FirmwareUploadTool.UI.Tests
{
    public class FailsafeUpdaterTests
    {
        [Fact]
        public void ServesTheFailsafeDirectorysImagesByTheirPathBelowIt()
        {
            string dir = Path.Combine(Path.GetTempPath(), "failsafe" + System.Diagnostics.Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(Path.Combine(dir, "cap2"));
            byte[] image = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(Path.Combine(dir, "cap2", "boot.img"), image);
            File.WriteAllBytes(Path.Combine(dir, "notes.txt"), new byte[1]);
            var updater = new FailsafeUpdater(IPAddress.Parse("127.0.0.0"), IPAddress.Parse("255.255.255.0"));
            try
            {
                Assert.True(updater.Initialize(1, new[] { dir }, false));
                Assert.Equal(image, Fetch("cap2/boot.img"));
                Assert.Null(Fetch("notes.txt"));
            }
            finally
            {
                updater.Shutdown();
                Directory.Delete(dir, true);
            }
        }

        /// <summary>A TFTP read of one block from the server on 127.0.0.1 (null on an error packet).</summary>
        private static byte[] Fetch(string fileName)
        {
            using (var client = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                client.Client.ReceiveTimeout = 5000;
                byte[] rrq = new byte[] { 0, 1 }.Concat(Encoding.ASCII.GetBytes(fileName + "\0octet\0")).ToArray();
                client.Send(rrq, rrq.Length, new IPEndPoint(IPAddress.Loopback, 69));
                IPEndPoint from = null;
                byte[] packet = client.Receive(ref from);
                if (packet[1] != 3)
                    return null;
                client.Send(new byte[] { 0, 4, packet[2], packet[3] }, 4, from);
                return packet.Skip(4).ToArray();
            }
        }
    }
}

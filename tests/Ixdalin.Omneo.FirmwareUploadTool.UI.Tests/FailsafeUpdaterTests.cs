using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Ixdalin.Omneo.FirmwareUploadTool.Helpers;
using Ixdalin.Omneo.FirmwareUploadTool.Tests;
using Ixdalin.Omneo.FirmwareUploadTool.Upload;
using Ixdalin.Omneo.Helpers.Bootp;
using Ixdalin.Omneo.Interfaces;
using Xunit;

namespace Ixdalin.Omneo.FirmwareUploadTool.UI.Tests
{
    // One manager at a time: they share the CAP OCP controller singleton, whose Initialize is not made for two callers at once.
    [Collection("Manager")]
    public class FailsafeUpdaterTests
    {
        private sealed class Settings : IFirmwareUploadToolSettings
        {
            internal string Failsafe;
            public ReadOnlyCollection<string> PluginFolders => new ReadOnlyCollection<string>(new string[0]);
            public ReadOnlyCollection<string> ImageFolders => new ReadOnlyCollection<string>(new string[0]);
            public ReadOnlyCollection<string> FailsafePaths => new ReadOnlyCollection<string>(new[] { Failsafe });
            public bool IncludeImageSubDirs => false;
            public int MaxConcurrentUploads => 4;
            public bool UseSecureConnection => false;
            public string SelectedIdentity => string.Empty;
            public int NetworkInterfaceIndex => NetworkInterface.GetAllNetworkInterfaces().First(n => n.Name == "lo").GetIPProperties().GetIPv4Properties().Index;
            public string InstallPath => Path.GetTempPath();
        }

        /// <summary>
        /// The tool's fail-safe service on lo: the updater puts its address on the interface, the device is leased
        /// an address and reads boot.img; the fail-safe directory's other images are served by their path below it,
        /// other files not; after teardown the address is gone. Needs root (ip address add); whatever the test
        /// leaves on lo is taken off at the end.
        /// </summary>
        [Fact]
        public void ADeviceInFailsafeModeIsLeasedAnAddressAndReadsTheBootImage()
        {
            int pid = Process.GetCurrentProcess().Id;
            string dir = Path.Combine(Path.GetTempPath(), "failsafe" + pid);
            Directory.CreateDirectory(Path.Combine(dir, "cap2"));
            byte[] boot = Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray(), other = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(Path.Combine(dir, "boot.img"), boot);
            File.WriteAllBytes(Path.Combine(dir, "cap2", "other.img"), other);
            File.WriteAllBytes(Path.Combine(dir, "notes.txt"), new byte[1]);
            string[] before = LoAddresses();
            var output = new ConcurrentQueue<string>();
            string root = Path.GetDirectoryName(typeof(FailsafeUpdaterTests).Assembly.Location);
            while (!File.Exists(Path.Combine(root, "Ixdalin.sln")))
                root = Path.GetDirectoryName(root);
            Process device = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(root, "bin", "stubs", "OcaDevice.exe")}\" --name safe{pid} --failsafe --mac 00-1C-44-00-03-03")
                                           { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            device.OutputDataReceived += (s, e) => { if (e.Data != null) output.Enqueue(e.Data); };
            device.BeginOutputReadLine();
            var settings = new Settings { Failsafe = dir };
            var factory = new FirmwareUploadFactory();
            IFirmwareUploadManager manager = null;
            try
            {
                Assert.True(factory.CreateFailsafeUpdater(IPAddress.Loopback, "lo", out IFailsafeUpdater updater));
                manager = factory.CreateFirmwareUploadManager(settings, IPAddress.Loopback, updater, string.Empty);
                manager.Initialize(settings, false);
                // The manager offers the service 10 to 30 s after it starts (when no other tool offers it).
                for (var watch = Stopwatch.StartNew(); watch.ElapsedMilliseconds < 60000 && !output.Any(l => l.Contains("received")); )
                    Thread.Sleep(200);
                Assert.Contains(output, l => l.EndsWith($"boot.img: {boot.Length} bytes received, CRC {Capfw.Crc32(boot):X8}"));
                string server = output.Select(l => Regex.Match(l, @"leased \S+ from (\S+),")).First(m => m.Success).Groups[1].Value;
                Assert.Equal(other, Fetch(server, "cap2/other.img"));
                Assert.Null(Fetch(server, "notes.txt"));
                // A DHCP client is offered an address for its discover, and acknowledged for its request.
                Assert.Equal(BootpDHCPMessageTypeOption.MessageType.DhcpOffer, DhcpReplyType(server, BootpDHCPMessageTypeOption.MessageType.DhcpDiscover));
                Assert.Equal(BootpDHCPMessageTypeOption.MessageType.DhcpAck, DhcpReplyType(server, BootpDHCPMessageTypeOption.MessageType.DhcpRequest));
                manager.Teardown(true, true);
                factory.DestroyFirmwareUploadManager(manager);
                manager = null;
                Assert.DoesNotContain(LoAddresses(), a => a.StartsWith(server + "/"));
            }
            finally
            {
                if (manager != null)
                {
                    manager.Teardown(true, true);
                    factory.DestroyFirmwareUploadManager(manager);
                }
                device.StandardInput.WriteLine("quit");
                if (!device.WaitForExit(5000))
                    device.Kill();
                foreach (string address in LoAddresses().Except(before))
                    Process.Start(new ProcessStartInfo("ip", $"address del {address} dev lo") { UseShellExecute = false }).WaitForExit();
                Directory.Delete(dir, true);
            }
        }

        /// <summary>lo's IPv4 addresses with their prefix length.</summary>
        private static string[] LoAddresses()
        {
            using (Process ip = Process.Start(new ProcessStartInfo("ip", "-4 -o address show dev lo") { UseShellExecute = false, RedirectStandardOutput = true }))
                return Regex.Matches(ip.StandardOutput.ReadToEnd(), @"inet (\S+)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        /// <summary>The DHCP message type of the server's reply to a DHCP message of the given type, sent from port 68.</summary>
        private static BootpDHCPMessageTypeOption.MessageType DhcpReplyType(string server, BootpDHCPMessageTypeOption.MessageType type)
        {
            using (var client = new UdpClient(AddressFamily.InterNetwork))
            {
                // The device's socket holds port 68 too; both hear the broadcast reply.
                client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                client.Client.Bind(new IPEndPoint(IPAddress.Any, 68));
                client.Client.ReceiveTimeout = 5000;
                var request = new BootpRequestMessage(BootpMessage.HardwareType.Ethernet, 0x2131, BootpMessage.MessageFlags.Broadcast, PhysicalAddress.Parse("00-1C-44-00-03-04"), 0, 0, IPAddress.Any);
                request.VendorOptions = new BootpVendorOptions(0x63825363);
                request.VendorOptions.AddOption(new BootpDHCPMessageTypeOption(type));
                byte[] data = request.GetMarshalledData();
                client.Send(data, data.Length, new IPEndPoint(IPAddress.Parse(server), 67));
                while (true)
                {
                    IPEndPoint from = null;
                    BootpMessage reply = BootpMessage.Create(client.Receive(ref from));
                    if (reply is BootpReplyMessage && reply.TransactionId == 0x2131)
                        return reply.VendorOptions.Options.OfType<BootpDHCPMessageTypeOption>().Single().Type;
                }
            }
        }

        /// <summary>A TFTP read of one block from the server (null on an error packet).</summary>
        private static byte[] Fetch(string server, string fileName)
        {
            using (var client = new UdpClient(new IPEndPoint(IPAddress.Any, 0)))
            {
                client.Client.ReceiveTimeout = 5000;
                byte[] rrq = new byte[] { 0, 1 }.Concat(Encoding.ASCII.GetBytes(fileName + "\0octet\0")).ToArray();
                client.Send(rrq, rrq.Length, new IPEndPoint(IPAddress.Parse(server), 69));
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

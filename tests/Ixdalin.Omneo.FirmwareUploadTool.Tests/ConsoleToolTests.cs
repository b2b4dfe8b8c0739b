using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using Ixdalin.Dalrenex.FirmwareUploadTool;
using Xunit;

namespace Ixdalin.Omneo.FirmwareUploadTool.Tests
{
    public class ConsoleToolTests
    {
        private static int RunMain(string[] args, out string output)
        {
            TextWriter console = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                return (int)typeof(ConsoleCommandLineOptions).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(console);
                output = writer.ToString();
            }
        }

        [Fact]
        public void NoArgumentsPrintUsageAndFail()
        {
            Assert.NotEqual(0, RunMain(new string[0], out string output));
            Assert.Contains("/firmware CAPFWFILE /devices DEVICENAME1", output);
            Assert.Contains("Available interfaces:", output);
        }

        [Fact]
        public void UnknownDeviceFailsAfterTheDiscoveryWait()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ConsoleToolTests" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "Test.capfw");
            using (var writer = new BinaryWriter(File.Create(file)))
            {
                writer.Write(Encoding.ASCII.GetBytes("CAPFW"));
                writer.Write((short)2);
                foreach (string text in new[] { "TestModel", "1.0.0", "test" })
                {
                    writer.Write((ushort)text.Length);
                    writer.Write(Encoding.ASCII.GetBytes(text));
                }
                writer.Write(1UL);
                writer.Write((ushort)0);
                writer.Write((ushort)0);
            }
            int lo = NetworkInterface.GetAllNetworkInterfaces().First(n => n.NetworkInterfaceType == NetworkInterfaceType.Loopback).GetIPProperties().GetIPv4Properties().Index;
            var watch = Stopwatch.StartNew();
            try
            {
                Assert.Equal(-1, RunMain(new[] { "/firmware", file, "/devices", "NoSuchDevice", "/interface", lo.ToString() }, out string output));
                Assert.True(watch.Elapsed >= TimeSpan.FromSeconds(45), watch.Elapsed.ToString());
                Assert.Contains("Not all devices (nosuchdevice) have been discovered in time", output);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}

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
        /// <summary>
        /// Console.Out is swapped for a StringWriter so whatever the tool prints comes back in
        /// output. The finally block restores it even when Main throws, so later tests print
        /// normally again. The cast assumes Main returns int.
        /// </summary>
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
            Capfw.Write(file, 16, new byte[] { 1 });
            // The loopback interface's IPv4 index, passed to the tool as its /interface argument.
            int lo = NetworkInterface.GetAllNetworkInterfaces().First(n => n.NetworkInterfaceType == NetworkInterfaceType.Loopback).GetIPProperties().GetIPv4Properties().Index;
            var watch = Stopwatch.StartNew();
            try
            {
                Assert.Equal(-1, RunMain(new[] { "/firmware", file, "/devices", "NoSuchDevice", "/interface", lo.ToString() }, out string output));
                // Failing quickly is not enough: the -1 must come only after at least 45 seconds
                // of waiting for discovery.
                Assert.True(watch.Elapsed >= TimeSpan.FromSeconds(45), watch.Elapsed.ToString());
                // The device name appears lowercased in the tool's message.
                Assert.Contains("Not all devices (nosuchdevice) have been discovered in time", output);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void OperatingSystemImageFinishedWithinOneStatusTickEndsWithSuccess()
        {
            string root = Path.GetDirectoryName(typeof(ConsoleToolTests).Assembly.Location);
            while (!File.Exists(Path.Combine(root, "Ixdalin.sln")))
                root = Path.GetDirectoryName(root);
            int pid = Process.GetCurrentProcess().Id, lo = NetworkInterface.GetAllNetworkInterfaces().First(n => n.NetworkInterfaceType == NetworkInterfaceType.Loopback).GetIPProperties().GetIPv4Properties().Index;
            // The process id keeps the device name and capsule file apart from other test runs.
            string name = "ct" + pid, file = Path.Combine(Path.GetTempPath(), name + ".capfw");
            // A small RPM package: the device takes it well within the tool's one-second status tick.
            byte[] image = new byte[5000];
            // RPM lead magic and format 3.0, four zero bytes, then "mypkg-2.0-1" at offset 10, as
            // UploadTests.Rpm lays it out; the rest stays zero.
            new byte[] { 0xED, 0xAB, 0xEE, 0xDB, 3, 0 }.Concat(Encoding.ASCII.GetBytes("\0\0\0\0mypkg-2.0-1")).ToArray().CopyTo(image, 0);
            Capfw.Write(file, 20, image);
            var deviceOutput = new StringBuilder();
            // The MAC takes the low two bytes of the process id; for example, pid 0x1234 gives
            // 00-1C-12-34-01-00. The device starts with package mypkg at 1.0-1, the version the
            // upload must replace.
            Process device = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(root, "bin", "stubs", "OcaDevice.exe")}\" --name {name} --model-id 0x20 --serial SN-{name} " +
                $"--mac 00-1C-{pid >> 8 & 255:X2}-{pid & 255:X2}-01-00 --reset-port 0 --version 20=1.0.0 --package mypkg=1.0-1") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            // The handler runs on another thread, so the builder is locked here and again where it
            // is read.
            device.OutputDataReceived += (s, e) => { lock (deviceOutput) deviceOutput.AppendLine(e.Data); };
            device.BeginOutputReadLine();
            var start = new ProcessStartInfo("mono", $"\"{Path.Combine(root, "bin", "Ixdalin.Dalrenex.FirmwareUploadTool.exe")}\" /firmware \"{file}\" /devices {name} /interface {lo}") { UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process tool = Process.Start(start);
            try
            {
                // Reading all output before WaitForExit keeps the tool from stalling on a full
                // output pipe.
                string output = tool.StandardOutput.ReadToEnd();
                tool.WaitForExit();
                Assert.True(tool.ExitCode == 0, output);
                // The text is compared exactly, spelling included.
                Assert.Contains($"Device {name} upload successfull", output);
                lock (deviceOutput)
                    Assert.Contains("package mypkg now at version 2.0-1", deviceOutput.ToString());
            }
            finally
            {
                device.StandardInput.WriteLine("quit");
                if (!device.WaitForExit(5000))
                    device.Kill();
                File.Delete(file);
            }
        }
    }
}

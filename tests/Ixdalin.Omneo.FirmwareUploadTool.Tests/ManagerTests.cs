using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using Ixdalin.Omneo.DataTypes;
using Ixdalin.Omneo.FirmwareUploadTool.Upload;
using Ixdalin.Omneo.Interfaces;
using Xunit;

namespace Ixdalin.Omneo.FirmwareUploadTool.Tests
{
    // One manager at a time: they share the CAP OCP controller singleton, whose Initialize is not made for two callers at once.
    [Collection("Manager")]
    public class ManagerTests
    {
        /// <summary>
        /// Each property reads its field at the moment it is asked, so changes made after
        /// construction take effect; UploadTests sets Secure and Identity this way before
        /// initializing.
        /// </summary>
        internal sealed class Settings : IFirmwareUploadToolSettings
        {
            internal string Plugins;
            internal int Max = 4;
            internal bool Secure;
            internal string Identity = string.Empty;
            public ReadOnlyCollection<string> PluginFolders => new ReadOnlyCollection<string>(new[] { Plugins });
            public ReadOnlyCollection<string> ImageFolders => new ReadOnlyCollection<string>(new string[0]);
            /// <summary>
            /// Failsafe paths are the same empty list as the image folders.
            /// </summary>
            public ReadOnlyCollection<string> FailsafePaths => ImageFolders;
            public bool IncludeImageSubDirs => false;
            public int MaxConcurrentUploads => Max;
            public bool UseSecureConnection => Secure;
            public string SelectedIdentity => Identity;
            /// <summary>
            /// First throws InvalidOperationException when no interface is named "lo".
            /// </summary>
            public int NetworkInterfaceIndex => NetworkInterface.GetAllNetworkInterfaces().First(n => n.Name == "lo").GetIPProperties().GetIPv4Properties().Index;
            public string InstallPath => Path.GetTempPath();
        }

        [Fact]
        public void ManagerDiscoversDeviceAndReadsIdentityAndVersions()
        {
            string root = Path.GetDirectoryName(typeof(ManagerTests).Assembly.Location);
            while (!File.Exists(Path.Combine(root, "Ixdalin.sln")))
                root = Path.GetDirectoryName(root);
            string name = "fwut" + Process.GetCurrentProcess().Id;
            var settings = new Settings { Plugins = Path.Combine(root, "bin", "UploadPlugins") };
            var device = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(root, "bin", "stubs", "OcaDevice.exe")}\" --name {name} --model-id 0x20 --serial SN-{name} " +
                                                                    "--mac 00-1C-44-00-07-77 --reset-port 0 --version FirmwareUpdate=1.2.3 --version OmneoBootLoader=0.9.1")
                                       { UseShellExecute = false, RedirectStandardInput = true });
            // Built as FirmwareUploadFactory.CreateFirmwareUploadManager builds it.
            var controller = new FirmwareUploadController(settings.PluginFolders, new Collection<OmneoComponent> { OmneoComponent.LocalHost }, IPAddress.Loopback);
            var manager = new FirmwareUploadManager(controller, null, settings.FailsafePaths, string.Empty);
            // The controller and manager refer to each other, so the manager is attached once both
            // exist.
            controller.SetFirmwareUploadManager(manager);
            PhysicalDevice found = null;
            int plugins;
            using (var received = new ManualResetEvent(false))
            {
                // Only the added device with this test's name counts; found is written on the
                // event's thread and read after the wait.
                manager.DeviceInformationReceived += (s, e) =>
                {
                    if (e.Added && e.DiscoveredDevice.DeviceName == name)
                    {
                        found = e.DiscoveredDevice;
                        received.Set();
                    }
                };
                try
                {
                    manager.Initialize(settings, false);
                    plugins = manager.SupportedOmneoComponents.Count;
                    // The wait's result is ignored; a timeout shows up as found still being null
                    // at the assertion.
                    received.WaitOne(30000);
                }
                finally
                {
                    // Cleanup runs before any assertion, so a failing assertion leaves no manager
                    // or device process behind.
                    manager.Teardown(true, true);
                    manager.Dispose();
                    device.StandardInput.WriteLine("quit");
                    if (!device.WaitForExit(5000))
                        device.Kill();
                }
            }
            // The bin/UploadPlugins folder is expected to yield 5 supported components.
            Assert.Equal(5, plugins);
            Assert.NotNull(found);
            Assert.Equal("SN-" + name, found.SerialNumber);
            Assert.Equal(0x20u, found.ModelId);
            // Versions are formatted as component=major.minor.build and sorted. The device's
            // OmneoBootLoader=0.9.1 and FirmwareUpdate=1.2.3 appear as components 0 and 1.
            Assert.Equal(new[] { "0=0.9.1", "1=1.2.3" }, found.Versions.Select(v => $"{(ushort)v.Component}={(uint)v.Major}.{(uint)v.Minor}.{(uint)v.Build}").OrderBy(v => v));
        }
    }
}

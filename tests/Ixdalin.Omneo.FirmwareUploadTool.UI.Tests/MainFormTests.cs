using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ixdalin.Dalrenex.FirmwareUploadTool.UI.Dialogs;
using Ixdalin.Omneo.FirmwareUploadTool.Helpers;
using Ixdalin.Omneo.FirmwareUploadTool.Upload;
using Ixdalin.Omneo.Interfaces;
using Xunit;

namespace Ixdalin.Omneo.FirmwareUploadTool.UI.Tests
{
    public class MainFormTests
    {
        /// <summary>The tool's factory with the user's interface choice made: loopback, no fail-safe service.</summary>
        private sealed class LoopbackFactory : IFirmwareUploadFactory
        {
            private readonly FirmwareUploadFactory m_factory = new FirmwareUploadFactory();

            public int GetNetworkInterfaceIndex(IFirmwareUploadToolSettings userSettings, out string selectedIndexName, out string dnsSuffix, out UnicastIPAddressInformationCollection unicastAddresses)
            {
                NetworkInterface lo = NetworkInterface.GetAllNetworkInterfaces().First(n => n.Name == "lo");
                selectedIndexName = lo.Name;
                dnsSuffix = string.Empty;
                unicastAddresses = lo.GetIPProperties().UnicastAddresses;
                return lo.GetIPProperties().GetIPv4Properties().Index;
            }

            public bool CreateFailsafeUpdater(IPAddress localAddress, string interfaceName, out IFailsafeUpdater updater)
            {
                updater = null;
                return true;
            }

            public IFirmwareUploadManager CreateFirmwareUploadManager(IFirmwareUploadToolSettings userSettings, IPAddress localAddress, IFailsafeUpdater failsafeUpdater, string dnsSuffix) =>
                m_factory.CreateFirmwareUploadManager(new PluginSettings { User = userSettings, Plugins = Plugins }, localAddress, failsafeUpdater, dnsSuffix);

            internal string Plugins;

            public void DestroyFirmwareUploadManager(IFirmwareUploadManager manager) => m_factory.DestroyFirmwareUploadManager(manager);
            public void UserNotifyNetworkInterfaceNotOperational(string interfaceName) { }
            public void UserNotifyNoNetworkInterfaceOperational(string interfaceName) { }
        }

        /// <summary>The user's settings, with the plugins of bin/ (the test host starts elsewhere than the tool).</summary>
        private sealed class PluginSettings : IFirmwareUploadToolSettings
        {
            internal IFirmwareUploadToolSettings User;
            internal string Plugins;
            public ReadOnlyCollection<string> PluginFolders => new ReadOnlyCollection<string>(new[] { Plugins });
            public ReadOnlyCollection<string> ImageFolders => User.ImageFolders;
            public ReadOnlyCollection<string> FailsafePaths => User.FailsafePaths;
            public bool IncludeImageSubDirs => User.IncludeImageSubDirs;
            public int MaxConcurrentUploads => User.MaxConcurrentUploads;
            public bool UseSecureConnection => User.UseSecureConnection;
            public string SelectedIdentity => User.SelectedIdentity;
            public int NetworkInterfaceIndex => User.NetworkInterfaceIndex;
            public string InstallPath => User.InstallPath;
        }

        private static bool Pump(Func<bool> condition, int milliseconds)
        {
            for (var watch = Stopwatch.StartNew(); !condition(); Thread.Sleep(50))
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                    return false;
                Application.DoEvents();
            }
            return true;
        }

        [Fact]
        public void MainFormListsTheDeviceAndUploadsTheOpenedFirmware()
        {
            int pid = Process.GetCurrentProcess().Id;
            // A MicroBlaze image (17): no other test's device reports that component, so the list greys theirs out and Select all takes only this one.
            string name = "gui" + pid, file = Path.Combine(Path.GetTempPath(), name + ".capfw");
            byte[] data = Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray();
            Ixdalin.Omneo.FirmwareUploadTool.Tests.Capfw.Write(file, 17, data);
            Process device = StartDevice($"--name {name} --model-id 0x20 --serial SN-{name} --mac 00-1C-{pid >> 8 & 255:X2}-{pid & 255:X2}-01-01 " +
                                         "--version FirmwareUpdate=1.2.3 --reset-port 0 --version 17=1.0.0 --after 17=2.0.0");
            try
            {
                using (var form = new MainForm(new LoopbackFactory { Plugins = Path.Combine(Root, "bin", "UploadPlugins") }, new UserGuiSettingsAccess()))
                {
                    // As the splash-screen start does it: initialized first, shown after.
                    Assert.True(form.InitializeForm());
                    form.Show();
                    Assert.True(form.OpenFirmware(file));
                    Assert.True(Pump(() => { form.Devices.SelectAll(); return form.Devices.SelectedDevices.Count == 1; }, 30000), "device not listed");
                    form.StartUpload();
                    Assert.True(Pump(() => form.Results.Contains("Finished") || form.Results.Contains("Failed"), 60000), "upload did not end");
                    Assert.Equal(name + ": Finished", form.Results.Trim());
                    form.Close();
                }
            }
            finally
            {
                device.StandardInput.WriteLine("quit");
                if (!device.WaitForExit(5000))
                    device.Kill();
                File.Delete(file);
            }
        }

        [Fact]
        public void MainFormListsADeviceInFailsafeModeInTheFailsafeWindow()
        {
            string name = "safe" + Process.GetCurrentProcess().Id;
            Process device = StartDevice($"--name {name} --failsafe --mac 00-1C-44-00-02-02");
            try
            {
                using (var form = new MainForm(new LoopbackFactory { Plugins = Path.Combine(Root, "bin", "UploadPlugins") }, new UserGuiSettingsAccess()))
                {
                    // As the splash-screen start does it: initialized first, shown after the splash screen's time,
                    // by when the device has been found; its window belongs to this thread all the same.
                    Assert.True(form.InitializeForm());
                    Thread.Sleep(3000);
                    form.Show();
                    Assert.True(Pump(() => Application.OpenForms.OfType<FailsafeDevicesWindow>().Where(w => !w.InvokeRequired).SelectMany(w => w.Controls.OfType<GroupBox>()).SelectMany(g => g.Controls.OfType<ListView>())
                                                   .Any(l => l.Items.Cast<ListViewItem>().Any(i => i.Text == name && i.SubItems[1].Text == "Idle")), 30000), "fail-safe device not listed");
                    form.Close();
                }
            }
            finally
            {
                device.StandardInput.WriteLine("quit");
                if (!device.WaitForExit(5000))
                    device.Kill();
            }
        }

        private static string Root
        {
            get
            {
                string root = Path.GetDirectoryName(typeof(MainFormTests).Assembly.Location);
                while (!File.Exists(Path.Combine(root, "Ixdalin.sln")))
                    root = Path.GetDirectoryName(root);
                return root;
            }
        }

        private static Process StartDevice(string args)
        {
            Process device = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(Root, "bin", "stubs", "OcaDevice.exe")}\" " + args)
                                           { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            device.BeginOutputReadLine();
            return device;
        }
    }
}

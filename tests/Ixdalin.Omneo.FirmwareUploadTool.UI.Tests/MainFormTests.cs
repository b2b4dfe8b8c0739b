/*
 * Drives the tool's main form against stub OCA devices, which run under mono from the solution's
 * bin/stubs folder. The tests check three things: that a device is listed and upgraded, that a
 * fail-safe device shows in the fail-safe window, and that the options dialogs store a key and
 * restart the manager. LoopbackFactory pins discovery to lo, makes no fail-safe updater and points
 * plugin loading at bin/UploadPlugins through PluginSettings. The form runs on the test thread, so
 * every wait goes through Pump, which handles the form's messages between checks. Each test stops
 * its device by writing quit to its standard input and kills it if it has not exited within 5 s.
 */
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
using Ixdalin.Dalrenex.Cryptography;
using Ixdalin.Dalrenex.FirmwareUploadTool.UI.Dialogs;
using Ixdalin.Omneo.FirmwareUploadTool.Helpers;
using Ixdalin.Omneo.FirmwareUploadTool.Upload;
using Ixdalin.Omneo.Gui;
using Ixdalin.Omneo.Interfaces;
using Oca.HostInterface.Interfaces;
using Xunit;

namespace Ixdalin.Omneo.FirmwareUploadTool.UI.Tests
{
    // One manager at a time: they share the CAP OCP controller singleton, whose Initialize is not made for two callers at once.
    [Collection("Manager")]
    public class MainFormTests
    {
        /// <summary>The tool's factory with the user's interface choice made: loopback, no fail-safe service.</summary>
        private sealed class LoopbackFactory : IFirmwareUploadFactory
        {
            /// <summary>
            /// The tool's own factory; manager creation and destruction are passed on to it
            /// unchanged.
            /// </summary>
            private readonly FirmwareUploadFactory m_factory = new FirmwareUploadFactory();

            /// <summary>
            /// Ignores the user's settings and always answers with lo: its name, an empty DNS
            /// suffix, its unicast addresses and its IPv4 interface index. First throws if no
            /// interface is named lo.
            /// </summary>
            public int GetNetworkInterfaceIndex(IFirmwareUploadToolSettings userSettings, out string selectedIndexName, out string dnsSuffix, out UnicastIPAddressInformationCollection unicastAddresses)
            {
                NetworkInterface lo = NetworkInterface.GetAllNetworkInterfaces().First(n => n.Name == "lo");
                selectedIndexName = lo.Name;
                dnsSuffix = string.Empty;
                unicastAddresses = lo.GetIPProperties().UnicastAddresses;
                return lo.GetIPProperties().GetIPv4Properties().Index;
            }

            /// <summary>
            /// Reports success with a null updater, so the manager is built with no fail-safe
            /// service.
            /// </summary>
            public bool CreateFailsafeUpdater(IPAddress localAddress, string interfaceName, out IFailsafeUpdater updater)
            {
                updater = null;
                return true;
            }

            /// <summary>
            /// Wraps the user's settings so that only the plugin folder is replaced; a new wrapper
            /// is made for each manager, with Plugins as it is at that moment.
            /// </summary>
            public IFirmwareUploadManager CreateFirmwareUploadManager(IFirmwareUploadToolSettings userSettings, IPAddress localAddress, IFailsafeUpdater failsafeUpdater, string dnsSuffix) =>
                m_factory.CreateFirmwareUploadManager(new PluginSettings { User = userSettings, Plugins = Plugins }, localAddress, failsafeUpdater, dnsSuffix);

            /// <summary>
            /// Set by each test to the solution's bin/UploadPlugins folder.
            /// </summary>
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

        /// <summary>The user's settings, kept in memory only (the test leaves the stored ones as they are).</summary>
        private sealed class UnstoredSettings : UserGuiSettingsAccess
        {
            /// <summary>
            /// Counts Store calls instead of writing anything; the options test expects exactly
            /// one.
            /// </summary>
            internal int Stored;
            public override void Store() => Stored++;
        }

        /// <summary>
        /// Searches nested controls too; Single throws unless exactly one control has the name.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>Clicks a button once the caller has returned (a dialog it opens runs its own loop).</summary>
        private static void Click(Form form, string name) => form.BeginInvoke((MethodInvoker)Find<Button>(form, name).PerformClick);

        /// <summary>
        /// Checks the condition first, so one that already holds returns true without pumping.
        /// Otherwise it pumps and sleeps 50 ms between checks, and returns false once more than the
        /// given milliseconds have passed.
        /// </summary>
        private static bool Pump(Func<bool> condition, int milliseconds)
        {
            for (var watch = Stopwatch.StartNew(); !condition(); Thread.Sleep(50))
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                    return false;
                // Runs the form's pending messages, so updates posted to this thread take effect
                // before the next check.
                Application.DoEvents();
            }
            return true;
        }

        [Fact]
        public void MainFormListsTheDeviceAndUploadsTheOpenedFirmware()
        {
            // The process id makes the device name, image file and MAC unique per test process.
            int pid = Process.GetCurrentProcess().Id;
            // A MicroBlaze image (17): no other test's device reports that component, so the list greys theirs out and Select all takes only this one.
            string name = "gui" + pid, file = Path.Combine(Path.GetTempPath(), name + ".capfw");
            byte[] data = Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray();
            // A 3000-byte image for component 17, whose bytes count 0 to 255 and wrap.
            Ixdalin.Omneo.FirmwareUploadTool.Tests.Capfw.Write(file, 17, data);
            // The MAC takes the pid's two low bytes; for example, pid 4660 (0x1234) gives
            // 00-1C-12-34-01-01.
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
                    // Select all is redone on every check, because the device may only appear
                    // after the first pass.
                    Assert.True(Pump(() => { form.Devices.SelectAll(); return form.Devices.SelectedDevices.Count == 1; }, 30000), "device not listed");
                    form.StartUpload();
                    // Either word ends the wait; the next assertion tells them apart.
                    Assert.True(Pump(() => form.Results.Contains("Finished") || form.Results.Contains("Failed"), 60000), "upload did not end");
                    // The results must be exactly one line, for this device, once trimmed.
                    Assert.Equal(name + ": Finished", form.Results.Trim());
                    form.Close();
                }
            }
            finally
            {
                // Stops the stub through its standard input; Kill only follows if it has not
                // exited within 5 s.
                device.StandardInput.WriteLine("quit");
                if (!device.WaitForExit(5000))
                    device.Kill();
                File.Delete(file);
            }
        }

        [Fact]
        public void MainFormListsADeviceInFailsafeModeInTheFailsafeWindow()
        {
            // The name is unique per process; the MAC differs from the other tests' devices.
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
                    // Only fail-safe windows owned by this thread count (InvokeRequired false).
                    // The match needs a list item whose text is the device name and whose second
                    // column reads Idle.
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

        [Fact]
        public void OptionsAddAKeyAndTurnOnSecureConnectionAndTheManagerRestartsWithThem()
        {
            // The identity is unique per process, and the passphrase is built from it.
            string identity = "opt" + Process.GetCurrentProcess().Id, passphrase = "pass " + identity;
            // The restarted manager reads the key store back from the user's folder, which the upload tests beside this
            // process write too: this process keeps its own (Mono takes the folder from XDG_CONFIG_HOME).
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "fwut-config" + Process.GetCurrentProcess().Id));
            // Keeps Store from writing the user's real settings and counts its calls.
            var settings = new UnstoredSettings();
            using (var form = new MainForm(new LoopbackFactory { Plugins = Path.Combine(Root, "bin", "UploadPlugins") }, settings))
            {
                Assert.True(form.InitializeForm());
                form.Show();
                // Kept to prove below that the restart made a new host interface.
                OcfHostInterface before = form.Manager.OcfHostInterface;
                // Each tick answers the innermost open dialog: a new key, the key list, then the options.
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                int ticks = 0;
                timer.Tick += (s, e) =>
                {
                    Form[] open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray();
                    // After 150 ticks (30 s at 200 ms), every visible form except the main one is
                    // closed. This lets ShowOptions return even if the chain of dialogs stalls.
                    if (++ticks > 150)
                        Array.ForEach(open.Where(f => f != form).ToArray(), f => f.Close());
                    else if (open.OfType<PSKEditForm>().FirstOrDefault() is PSKEditForm key)
                    {
                        // Fills the new key form with matching password and confirmation, so OK is
                        // accepted.
                        Find<TextBox>(key, "m_tbName").Text = identity;
                        Find<TextBox>(key, "m_tbPassword").Text = passphrase;
                        Find<TextBox>(key, "m_tbConfirmPW").Text = passphrase;
                        Click(key, "m_btnOK");
                    }
                    else if (open.OfType<ManageSecurityKeysForm>().FirstOrDefault() is ManageSecurityKeysForm keys)
                        Click(keys, Find<ListBox>(keys, "m_lbIdentities").Items.Contains(identity) ? "m_btnOK" : "m_btnAdd");
                    else if (open.OfType<OptionsWindow>().FirstOrDefault() is OptionsWindow options)
                    {
                        // In the options, OK is clicked only once the identity can be selected;
                        // otherwise the key manager is opened to add it.
                        Find<TextBox>(options, "m_tbImageFolder").Text = Path.GetTempPath();
                        Find<CheckBox>(options, "m_cbUseSecureConnection").Checked = true;
                        var selected = Find<ComboBox>(options, "m_cbSelectedIdentity");
                        if (selected.Items.Contains(identity))
                        {
                            selected.SelectedItem = identity;
                            Click(options, "btnOk");
                        }
                        else
                            Click(options, "m_btnManageKeys");
                    }
                };
                timer.Start();
                // Runs the options dialog modally; the timer's ticks are handled inside that loop,
                // and the call returns when the options close.
                form.ShowOptions();
                timer.Stop();
                // The key is read and removed before the assertions, so a failing assertion does
                // not leave it in the store.
                byte[] key = form.Manager.OcfHostInterface.GetPsk(identity);
                if (key != null)
                    form.Manager.OcfHostInterface.RemovePsk(identity, key);

                // Exactly one store, made when the options were accepted.
                Assert.Equal(1, settings.Stored);
                Assert.True(settings.UseSecureConnection);
                Assert.Contains(identity, settings.Identities);
                Assert.Equal(identity, settings.SelectedIdentityUI);
                Assert.Equal(Path.GetTempPath(), settings.UserImageFolder);
                // The restarted manager has a new key store, read back from where the dialog stored the key.
                Assert.NotSame(before, form.Manager.OcfHostInterface);
                // The stored key must equal the passphrase derived at the maximum PSK length.
                Assert.Equal(CryptoUtilities.DerivePskFromPassword(passphrase, OcfHostInterface.MaximumPskLength), key);
                form.Close();
            }
        }

        /// <summary>
        /// Climbs from the test assembly's folder until one holds Ixdalin.sln. If no folder up to
        /// the root has it, GetDirectoryName yields null and Path.Combine throws.
        /// </summary>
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

        /// <summary>
        /// Standard input is redirected for the quit command.
        /// </summary>
        private static Process StartDevice(string args)
        {
            Process device = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(Root, "bin", "stubs", "OcaDevice.exe")}\" " + args)
                                           { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            // Reads the redirected output with no handler attached, so the stub's lines are read
            // and dropped.
            device.BeginOutputReadLine();
            return device;
        }
    }
}

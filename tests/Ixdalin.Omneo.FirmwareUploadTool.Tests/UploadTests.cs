using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Ixdalin.CAP.OCP;
using Ixdalin.CAP.OCP.Data;
using Ixdalin.CAP.OCP.Proxies;
using Ixdalin.Omneo;
using Ixdalin.Omneo.DataTypes;
using Ixdalin.Omneo.FirmwareUploadTool.Upload;
using Oca.HostInterface.Interfaces;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Xunit;

namespace Ixdalin.Omneo.FirmwareUploadTool.Tests
{
    /// <summary>Uploads through the manager to the stand-in device, one device at a time (fixed reset and bootloader ports).</summary>
    // One manager at a time: they share the CAP OCP controller singleton, whose Initialize is not made for two callers at once.
    [Collection("Manager")]
    public class UploadTests : IDisposable
    {
        /// <summary>
        /// Static and incremented atomically, so device names and MACs stay distinct across all
        /// tests in the process.
        /// </summary>
        private static int s_count;
        private readonly string m_root, m_dir = Path.Combine(Path.GetTempPath(), "fwut-upload" + Process.GetCurrentProcess().Id);
        private readonly FirmwareUploadManager m_manager;
        private readonly ManagerTests.Settings m_settings;
        /// <summary>
        /// Lets the secure test initialize the manager itself, so StartDevice does not initialize
        /// it a second time.
        /// </summary>
        private bool m_started;
        private readonly List<Process> m_devices = new List<Process>();
        /// <summary>
        /// This dictionary is also the lock and monitor guarding both maps.
        /// </summary>
        private readonly Dictionary<string, ulong> m_logical = new Dictionary<string, ulong>();
        private readonly Dictionary<ulong, FirmwareUploadStatus> m_status = new Dictionary<ulong, FirmwareUploadStatus>();

        public UploadTests()
        {
            m_root = Path.GetDirectoryName(typeof(UploadTests).Assembly.Location);
            while (!File.Exists(Path.Combine(m_root, "Ixdalin.sln")))
                m_root = Path.GetDirectoryName(m_root);
            Directory.CreateDirectory(m_dir);
            // One upload at a time, so a second upload only starts once the first has freed its slot.
            m_settings = new ManagerTests.Settings { Plugins = Path.Combine(m_root, "bin", "UploadPlugins"), Max = 1 };
            var controller = new FirmwareUploadController(m_settings.PluginFolders, new Collection<OmneoComponent> { OmneoComponent.LocalHost }, IPAddress.Loopback);
            m_manager = new FirmwareUploadManager(controller, null, m_settings.FailsafePaths, string.Empty);
            controller.SetFirmwareUploadManager(m_manager);
            // Names are recorded only for added logical devices, and nothing is removed, so a name
            // keeps its last id.
            m_manager.LogicalDeviceDiscovered += (s, e) =>
            {
                lock (m_logical)
                    foreach (PhysicalDevice d in e.DiscoveredDevice.PhysicalDevices.Values.Where(d => e.Added))
                    {
                        m_logical[d.DeviceName] = e.DiscoveredDevice.LogicalDeviceId;
                        Monitor.PulseAll(m_logical);
                    }
            };
            // Each reported status overwrites the previous one for that logical id.
            m_manager.LogicalDeviceUploadStatus += (s, e) =>
            {
                lock (m_logical)
                    foreach (KeyValuePair<ulong, FirmwareUploadStatus> kv in e.Status)
                    {
                        m_status[kv.Key] = kv.Value;
                        Monitor.PulseAll(m_logical);
                    }
            };
        }

        /// <summary>Initializes the manager with the test's settings (the first device does it).</summary>
        private void Start()
        {
            m_manager.Initialize(m_settings, false);
            m_started = true;
        }

        public void Dispose()
        {
            // The manager is torn down first. Devices that already exited, such as the one the
            // lost-device test kills, are skipped; the rest get "quit" and are killed after 5
            // seconds.
            m_manager.Teardown(true, true);
            m_manager.Dispose();
            foreach (Process device in m_devices.Where(d => !d.HasExited))
            {
                device.StandardInput.WriteLine("quit");
                if (!device.WaitForExit(5000))
                    device.Kill();
            }
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// The condition is evaluated under the lock, so it reads the maps consistently with the
        /// handlers. Each wait uses only the time left before the deadline, and a pulse wakes it to
        /// test the condition again. When time runs out, the condition's last value is returned.
        /// </summary>
        private bool WaitFor(Func<bool> condition, int milliseconds = 60000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(milliseconds);
            lock (m_logical)
                while (!condition())
                    if (DateTime.UtcNow >= end || !Monitor.Wait(m_logical, end - DateTime.UtcNow))
                        return condition();
            return true;
        }

        /// <summary>Starts a stand-in device and waits until the manager has discovered it.</summary>
        private string StartDevice(string args, out Process device)
        {
            // For example, pid 4660 (0x1234) and n 3 give the name "up4660x3" and the MAC
            // 00-1C-12-34-00-03.
            int n = Interlocked.Increment(ref s_count), pid = Process.GetCurrentProcess().Id;
            string name = $"up{pid}x{n}";
            if (!m_started)
                Start();
            device = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(m_root, "bin", "stubs", "OcaDevice.exe")}\" --name {name} --model-id 0x20 --serial SN-{name} " +
                                                                $"--mac 00-1C-{pid >> 8 & 255:X2}-{pid & 255:X2}-00-{n:X2} --version FirmwareUpdate=1.2.3 " + args)
                                   { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            // Output is read and dropped, so the device never blocks on a full pipe.
            device.BeginOutputReadLine();
            m_devices.Add(device);
            Assert.True(WaitFor(() => m_logical.ContainsKey(name), 30000), name + " not discovered");
            return name;
        }

        private FirmwareUploadStatus Upload(string name, ushort component, byte[] data, Action whileUploading = null)
        {
            return Upload(name, whileUploading, (component, data));
        }

        /// <summary>Schedules a .capfw (README, "Protocol and file notes") with the images and waits for the device's final status.</summary>
        private FirmwareUploadStatus Upload(string name, Action whileUploading, params (ushort, byte[])[] images)
        {
            string file = Path.Combine(m_dir, name + ".capfw");
            Capfw.Write(file, images);
            ulong id = m_logical[name];
            m_manager.ScheduleUpload(new ReadOnlyCollection<ulong>(new[] { id }), file);
            // The action runs only once the manager reports Uploading; the lost-device test kills
            // the device at that point.
            if (whileUploading != null)
            {
                Assert.True(WaitFor(() => m_status.TryGetValue(id, out var s) && s == FirmwareUploadStatus.Uploading, 30000), "upload not started");
                whileUploading();
            }
            FirmwareUploadStatus status = FirmwareUploadStatus.Idle;
            // The wait's result is ignored: if no status ever arrives, TryGetValue leaves the
            // enum's default in status, and the caller's assertion fails.
            WaitFor(() => m_status.TryGetValue(id, out status) && (status == FirmwareUploadStatus.Finished || status == FirmwareUploadStatus.Failed));
            return status;
        }

        /// <summary>Reads the device's firmware manager again through the manager's connection and a proxy.</summary>
        private T Read<T>(string name, Func<OmneoFirmwareManagerProxy, T> read)
        {
            // Connects to the device's .local host name on the port the manager knows, using the
            // test's secure setting and identity. This way the secure test also reads back over
            // TLS-PSK, and the session is closed even if read throws.
            string host = name + ".local";
            OcaSessionID session = m_manager.Connect(host, m_manager.GetDevicePort(host), SocketNetworkProtocolType.OneWay, null, host, m_settings.UseSecureConnection, m_settings.SelectedIdentity);
            Assert.NotEqual(OcaSessionID.Invalid, session);
            try
            {
                using (var proxy = new OmneoFirmwareManagerProxy(m_manager.CommandHandlerController, session))
                    return read(proxy);
            }
            finally
            {
                m_manager.CommandHandlerController.Disconnect(session);
            }
        }

        private string Version(string name, ushort component)
        {
            return Read(name, p =>
            {
                Assert.Equal(OcaStatus.OK, p.GetComponentVersions(out ReadOnlyCollection<OcaVersion> versions));
                // First throws if the device does not report the component.
                OcaVersion v = versions.First(x => (ushort)x.Component == component);
                return $"{(uint)v.Major}.{(uint)v.Minor}.{(uint)v.Build}";
            });
        }

        private string Package(string name)
        {
            return Read(name, p =>
            {
                Assert.Equal(OcaStatus.OK, p.GetOperatingSystemComponentVersion(new OcaString("mypkg"), out OcaString version));
                return version.Value;
            });
        }

        /// <summary>An RPM lead (format 3.0) naming the package, then filler.</summary>
        private static byte[] Rpm(string nameVersion, int size)
        {
            // RPM's 96-byte lead: the magic and format 3.0, zeros for bytes 6 to 9, and the name
            // at offset 10, zero-padded to byte 95. Byte i then holds i mod 256. For example,
            // "mypkg-2.0-1" fills bytes 10 to 20. The name must fit in 86 bytes, and size must be
            // at least 10 plus its length.
            byte[] d = new byte[size];
            new byte[] { 0xED, 0xAB, 0xEE, 0xDB, 3, 0 }.CopyTo(d, 0);
            Encoding.ASCII.GetBytes(nameVersion).CopyTo(d, 10);
            for (int i = 96; i < size; i++)
                d[i] = (byte)i;
            return d;
        }

        private static byte[] Segment(char c, int length)
        {
            // A 4-byte length in the machine's byte order, then that many copies of c;
            // Segment('B', 700) is 704 bytes.
            return BitConverter.GetBytes(length).Concat(Enumerable.Repeat((byte)c, length)).ToArray();
        }

        [Fact]
        public void FpgaImageIsPulledOverTftpAndTakesItsNewVersion()
        {
            string name = StartDevice("--reset-port 0 --version 16=1.0.0 --after 16=2.0.0", out _);
            Assert.Equal(FirmwareUploadStatus.Finished, Upload(name, 16, Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray()));
            Assert.Equal("2.0.0", Version(name, 16));
        }

        [Fact]
        public void SecureUploadGoesOverTlsPskWithTheSelectedIdentitysStoredKey()
        {
            // The tool's key is derived from the passphrase as its options dialog derives it; the device derives its own from --psk.
            string identity = "fwut" + Process.GetCurrentProcess().Id;
            // Initialize reads these settings, so they are set first. Start is called here, before
            // StartDevice, so the key is in the host interface before the device appears. It is
            // removed in the finally block.
            m_settings.Secure = true;
            m_settings.Identity = identity;
            Start();
            byte[] key = Ixdalin.Dalrenex.Cryptography.CryptoUtilities.DerivePskFromPassword("secret", OcfHostInterface.MaximumPskLength);
            Assert.True(m_manager.OcfHostInterface.AddPsk(identity, key));
            try
            {
                string name = StartDevice($"--reset-port 0 --version 16=1.0.0 --after 16=2.0.0 --psk {identity}=secret", out _);
                Assert.Equal(FirmwareUploadStatus.Finished, Upload(name, 16, Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray()));
                Assert.Equal("2.0.0", Version(name, 16));
            }
            finally
            {
                m_manager.OcfHostInterface.RemovePsk(identity, key);
            }
        }

        [Fact]
        public void CapModuleImageIsPulledOverTftpAndTakesItsNewVersion()
        {
            // The CAP device is read back through the CAP OCP controller singleton and
            // OcpComponent.FPGA rather than through Read.
            string name = StartDevice("--cap --version FPGA=1.0.0 --after FPGA=3.0.0", out _), host = name + ".local";
            Assert.Equal(FirmwareUploadStatus.Finished, Upload(name, 16, Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray()));
            SessionID session = OcpCommandHandlerController.Instance.Connect(host, m_manager.GetDevicePort(host), false, false, null);
            Assert.NotEqual(SessionID.INVALID, session);
            using (var proxy = new OcpFirmwareManagerProxy(session, false))
            {
                Assert.Equal(OcpStatus.OK, proxy.GetComponentVersions(out ReadOnlyCollection<OcpVersion> versions));
                OcpVersion v = versions.First(x => x.Component == OcpComponent.FPGA);
                Assert.Equal("3.0.0", $"{v.Major}.{v.Minor}.{v.Build}");
            }
            OcpCommandHandlerController.Instance.Disconnect(session);
        }

        [Fact]
        public void OperatingSystemPackageIsAddedAsActiveImageAndReportsItsNewVersion()
        {
            string name = StartDevice("--reset-port 0 --version 20=1.0.0 --package mypkg=1.0-1", out _);
            Assert.Equal(FirmwareUploadStatus.Finished, Upload(name, 20, Rpm("mypkg-2.0-1", 5000)));
            Assert.Equal("2.0-1", Package(name));
        }

        [Fact]
        public void OperatingSystemPackageIsSentOverAnInstalledOneWhosePieceHasALeadingZero()
        {
            // 1.6-1 is newer than 1.05-1: the installed piece 05 is 5, not a longer and so larger number.
            string name = StartDevice("--reset-port 0 --version 20=1.0.0 --package mypkg=1.05-1", out _);
            Assert.Equal(FirmwareUploadStatus.Finished, Upload(name, 20, Rpm("mypkg-1.6-1", 5000)));
            Assert.Equal("1.6-1", Package(name));
        }

        [Fact]
        public void OperatingSystemPackageAfterAnFpgaImageInOneFileBothLand()
        {
            // Both images travel in one capsule; no action is passed for the time of the upload.
            string name = StartDevice("--reset-port 0 --version 16=1.0.0 --after 16=2.0.0 --version 20=1.0.0 --package mypkg=1.0-1", out _);
            byte[] fpga = Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray();
            Assert.Equal(FirmwareUploadStatus.Finished, Upload(name, null, (16, fpga), (20, Rpm("mypkg-2.0-1", 5000))));
            Assert.Equal("2.0.0", Version(name, 16));
            Assert.Equal("2.0-1", Package(name));
        }

        [Fact]
        public void CapsuleGoesThroughTheBootloaderAndTakesItsNewVersion()
        {
            string name = StartDevice("--reset-port 0 --version Capsule=1.0.0 --after Capsule=2.0.0", out _);
            // "CAP7" and three segments, 4 + 704 + 1504 + 1604 = 3816 bytes, sent as component 18.
            byte[] capsule = Encoding.ASCII.GetBytes("CAP7").Concat(Segment('B', 700)).Concat(Segment('L', 1500)).Concat(Segment('K', 1600)).ToArray();
            Assert.Equal(FirmwareUploadStatus.Finished, Upload(name, 18, capsule));
            Assert.Equal("2.0.0", Version(name, 18));
        }

        [Fact]
        public void DeviceResetRestartsTheDeviceAndReconnects()
        {
            string name = StartDevice("--version OmneoGeneric=1.0.0", out _);
            // A one-byte image for component 19; the same version 1.0.0 is expected once the
            // device is back.
            Assert.Equal(FirmwareUploadStatus.Finished, Upload(name, 19, new byte[] { 1 }));
            Assert.Equal("1.0.0", Version(name, 19));
        }

        [Fact]
        public void DeviceLostMidUploadFailsAndFreesItsSlot()
        {
            string lost = StartDevice("--reset-port 0 --version 20=1.0.0 --package mypkg=1.0-1", out Process device);
            // A 3 MiB package (3 << 20 bytes) keeps the upload running long enough to kill the
            // device mid-transfer. With Max set to 1, the next device can finish only if the
            // failed upload released its slot.
            Assert.Equal(FirmwareUploadStatus.Failed, Upload(lost, 20, Rpm("mypkg-2.0-1", 3 << 20), () => device.Kill()));
            string next = StartDevice("--reset-port 0 --version 16=1.0.0 --after 16=2.0.0", out _);
            Assert.Equal(FirmwareUploadStatus.Finished, Upload(next, 16, new byte[1000]));
        }
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using Ixdalin.Dalrenex.FirmwareUploadTool.UI.Dialogs;
using Ixdalin.Omneo.DataTypes;
using Ixdalin.Omneo.FirmwareImageHandling;
using Ixdalin.Omneo.FirmwareUploadTool.Helpers;
using Ixdalin.Omneo.FirmwareUploadTool.UI.Controls;
using Ixdalin.Omneo.FirmwareUploadTool.UI.Properties;
using Ixdalin.Omneo.FirmwareUploadTool.Upload;
using Ixdalin.Omneo.Gui;
using Ixdalin.Omneo.Interfaces;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Ixdalin.Omneo.FirmwareUploadTool.UI.Tests")]

namespace Ixdalin.Omneo.FirmwareUploadTool.UI
{
    /// <summary>
    /// The tool's window: the devices found on the chosen network interface, the firmware file to
    /// upload, and the result of each device's upload.
    /// </summary>
    public class MainForm : SplashScreenBaseMainForm
    {
        private readonly IFirmwareUploadFactory m_factory;
        private readonly UserGuiSettingsAccess m_settings;
        private readonly Dictionary<ulong, string> m_deviceNames = new Dictionary<ulong, string>();
        private readonly Dictionary<ulong, LogicalDeviceDiscoveryEventArgs> m_listedDevices = new Dictionary<ulong, LogicalDeviceDiscoveryEventArgs>();
        private IFirmwareUploadManager m_manager;
        private string m_firmwareFile;
        private FailsafeDevicesWindow m_failsafeDevices;

        private readonly DeviceUploadControl m_devices;
        private readonly Button m_btnOpen = new Button { Text = "Open firmware...", AutoSize = true };
        private readonly Button m_btnOptions = new Button { Text = "Options...", AutoSize = true };
        private readonly Button m_btnUpload = new Button { Text = "Upload", AutoSize = true, Enabled = false };
        private readonly Label m_lblFile = new Label { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
        private readonly TextBox m_tbResults = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Bottom, Height = 100 };

        public override event EventHandler<ProgressMessageEventArgs> ProgressMessageEvent;

        public MainForm(IFirmwareUploadFactory factory, UserGuiSettingsAccess settings)
        {
            m_factory = factory;
            m_settings = settings;
            m_settings.Load();

            Text = Resources.ToolName;
            StartPosition = FormStartPosition.Manual;
            Location = m_settings.WindowLocation;
            Size = m_settings.WindowSize;
            WindowState = m_settings.WindowState;
            m_devices = new DeviceUploadControl(new ReadOnlyCollection<OmneoComponent>(new List<OmneoComponent>()), m_settings.ColumnWidths, m_settings.ColumnsVisible,
                                                false, false, m_settings.ColumnSort, m_settings.SortOrder) { Dock = DockStyle.Fill };
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            top.Controls.AddRange(new Control[] { m_btnOpen, m_btnOptions, m_btnUpload, m_lblFile });
            Controls.Add(m_devices);
            Controls.Add(m_tbResults);
            Controls.Add(top);

            m_btnOpen.Click += OnOpenClicked;
            m_btnOptions.Click += (s, e) => ShowOptions();
            // The list's layout is kept in the settings (the width array is the settings' own).
            m_devices.ColumnSizeChanged += (s, e) => m_settings.ColumnWidths[e.ColumnIndex] = e.Size;
            m_devices.ColumnHeaderClicked += (s, e) => { m_settings.ColumnSort = e.Column; m_settings.SortOrder = e.Order; };
            m_btnUpload.Click += (s, e) => StartUpload();
        }

        /// <summary>The device list (tests select devices through it).</summary>
        internal DeviceUploadControl Devices => m_devices;

        /// <summary>The result lines of the last upload.</summary>
        internal string Results => m_tbResults.Text;

        /// <summary>The upload manager (tests read its key store through it).</summary>
        internal IFirmwareUploadManager Manager => m_manager;

        /// <summary>
        /// Chooses the network interface through the factory and starts the upload manager on it;
        /// false ends the start-up.
        /// </summary>
        public override bool InitializeForm()
        {
            ProgressMessageEvent?.Invoke(this, new ProgressMessageEventArgs("Selecting network interface"));
            int index = m_factory.GetNetworkInterfaceIndex(m_settings, out string interfaceName, out string dnsSuffix, out UnicastIPAddressInformationCollection addresses);
            m_settings.NetworkInterfaceIndex = index;
            IPAddress localAddress = addresses?.Select(a => a.Address).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork) ?? IPAddress.Any;

            if (!m_factory.CreateFailsafeUpdater(localAddress, interfaceName, out IFailsafeUpdater failsafeUpdater))
            {
                return false;
            }

            ProgressMessageEvent?.Invoke(this, new ProgressMessageEventArgs("Starting device discovery"));
            // The manager reports from its own threads, before the window is shown: with the handle made
            // here, on the thread that runs the window, those reports are posted to that thread.
            CreateHandle();
            m_manager = m_factory.CreateFirmwareUploadManager(m_settings, localAddress, failsafeUpdater, dnsSuffix);
            m_manager.LogicalDeviceDiscovered += (s, e) => OnUiThread(() => OnLogicalDeviceDiscovered(e));
            m_manager.FailsafeDeviceDiscovered += (s, e) => OnUiThread(() => OnFailsafeDeviceDiscovered(e));
            m_manager.ComponentUploadStatus += (s, e) => OnUiThread(() => m_devices.OnUploadComponentStatus(e));
            m_manager.ComponentUploadProgress += (s, e) => OnUiThread(() => m_devices.OnUploadComponentProgress(e));
            m_manager.LogicalDeviceUploadStatus += (s, e) => OnUiThread(() => OnLogicalDeviceUploadStatus(e));
            m_manager.LogicalDeviceConnectionStatus += (s, e) => OnUiThread(() => m_devices.OnLogicalConnectionStatus(e));
            m_manager.LogicalDeviceUploadProgress += (s, e) => OnUiThread(() => m_devices.OnLogicalDeviceProgress(e));
            m_manager.UploadInProgress += (s, e) => OnUiThread(() => m_btnUpload.Enabled = !e.IsSet && m_firmwareFile != null);
            m_manager.Initialize(m_settings, true);
            return true;
        }

        /// <summary>
        /// Reads the firmware file's headers; its components become the ones the device list offers
        /// for upload.
        /// </summary>
        public bool OpenFirmware(string fileName)
        {
            using (FirmwareImageFile file = FirmwareImageFile.Load(fileName, true))
            {
                if (file == null)
                {
                    MessageBox.Show(this, string.Format(CultureInfo.CurrentCulture, Resources.InvalidFirmwareFile, fileName), Resources.ToolName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                var components = new List<OmneoComponent>();
                for (int i = 0; i < file.Header.NumberOfImages; i++)
                {
                    components.Add(file[i].Header.Component);
                }
                m_devices.ChangeSupportedComponents(new ReadOnlyCollection<OmneoComponent>(components));
            }
            m_firmwareFile = fileName;
            m_lblFile.Text = fileName;
            m_btnUpload.Enabled = true;
            return true;
        }

        /// <summary>Schedules the opened firmware for the devices selected in the list.</summary>
        public void StartUpload()
        {
            ReadOnlyCollection<ulong> devices = m_devices.SelectedDevices;
            if (m_firmwareFile == null || devices.Count == 0)
            {
                MessageBox.Show(this, Resources.NoDevicesSelected, Resources.ToolName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            m_tbResults.Clear();
            m_manager.ScheduleUpload(devices, m_firmwareFile);
        }

        /// <summary>
        /// Opens the options with the stored settings; OK stores the new ones and restarts the manager
        /// with them (the security keys the dialog changed are already in the manager's key store).
        /// </summary>
        public void ShowOptions()
        {
            using (var options = new OptionsWindow(m_manager.OcfHostInterface, UserSettings.DEFAULT_PSK_ID_EXTERNAL, UserSettings.DEFAULT_PSK_ID_INTERNAL))
            {
                options.ImageFolder = m_settings.UserImageFolder;
                options.IncludeImageSubDirs = m_settings.IncludeImageSubDirs;
                options.MaxConcurrentUploads = m_settings.MaxConcurrentUploads;
                options.UseSecureConnection = m_settings.UseSecureConnection;
                options.Identities = new ReadOnlyCollection<string>(m_settings.Identities ?? new List<string>());
                options.SelectedIdentity = m_settings.SelectedIdentityUI;
                if (options.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                m_settings.UserImageFolder = options.ImageFolder;
                m_settings.IncludeImageSubDirs = options.IncludeImageSubDirs;
                m_settings.MaxConcurrentUploads = options.MaxConcurrentUploads;
                m_settings.UseSecureConnection = options.UseSecureConnection;
                m_settings.Identities = new List<string>(options.Identities);
                m_settings.SelectedIdentityUI = options.Identities.Count > 0 ? options.SelectedIdentity : string.Empty;
                m_settings.Store();
            }

            // The restarted manager finds the devices again; until then the list is empty.
            m_manager.Teardown(false, false);
            foreach (LogicalDeviceDiscoveryEventArgs listed in m_listedDevices.Values.ToList())
            {
                m_devices.RemoveDevice(listed);
            }
            m_listedDevices.Clear();
            m_manager.Initialize(m_settings, false);
        }

        private void OnOpenClicked(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = Resources.FirmwareFileFilter })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OpenFirmware(dialog.FileName);
                }
            }
        }

        private void OnLogicalDeviceDiscovered(LogicalDeviceDiscoveryEventArgs e)
        {
            if (e.Added)
            {
                m_deviceNames[e.DiscoveredDevice.LogicalDeviceId] = e.DiscoveredDevice.PhysicalDevices.Values
                    .Where(d => d.ModelId == e.DiscoveredDevice.LeadingModelId).Select(d => d.DeviceName).FirstOrDefault();
                m_listedDevices[e.DiscoveredDevice.LogicalDeviceId] = e;
                m_devices.SetDevice(e);
            }
            else
            {
                m_listedDevices.Remove(e.DiscoveredDevice.LogicalDeviceId);
                m_devices.RemoveDevice(e);
            }
        }

        /// <summary>Lists the devices in fail-safe mode in their own window, opened with the first one.</summary>
        private void OnFailsafeDeviceDiscovered(DiscoveredDeviceEventArgs e)
        {
            if (e.Added)
            {
                if (m_failsafeDevices == null || m_failsafeDevices.IsDisposed)
                {
                    m_failsafeDevices = new FailsafeDevicesWindow();
                    m_failsafeDevices.Show(this);
                }
                m_failsafeDevices.AddDevice(e.DeviceSpecific, e.Name, FailsafeDeviceStatus.Idle);
            }
            else
            {
                m_failsafeDevices?.RemoveDevice(e.DeviceSpecific, e.Name);
            }
        }

        /// <summary>Shows each device's status in the list and a finished or failed upload as a result line.</summary>
        private void OnLogicalDeviceUploadStatus(GUILogicalDeviceStatusEventArgs e)
        {
            m_devices.OnLogicalDeviceStatus(e);
            foreach (KeyValuePair<ulong, FirmwareUploadStatus> status in e.Status)
            {
                if (status.Value == FirmwareUploadStatus.Finished || status.Value == FirmwareUploadStatus.Failed)
                {
                    m_deviceNames.TryGetValue(status.Key, out string name);
                    m_tbResults.AppendText(string.Format(CultureInfo.CurrentCulture, Resources.UploadResult, name ?? status.Key.ToString(CultureInfo.InvariantCulture), status.Value) + Environment.NewLine);
                }
            }
        }

        private void OnUiThread(MethodInvoker action)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>Stops the manager and keeps the window's place, size and state for the next start.</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (m_manager != null)
            {
                m_manager.Teardown(true, true);
                m_factory.DestroyFirmwareUploadManager(m_manager);
                m_manager = null;
            }
            // A minimized window comes back in its normal state; a maximized one keeps its normal bounds.
            m_settings.WindowState = WindowState == FormWindowState.Minimized ? FormWindowState.Normal : WindowState;
            Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            m_settings.WindowLocation = bounds.Location;
            m_settings.WindowSize = bounds.Size;
            m_settings.Store();
            base.OnFormClosed(e);
        }
    }
}

/*
 * Shows a window that stays on top and lists devices, one row each, with the name in the first
 * column and a status in the second. AddDevice, UpdateDeviceStatus and RemoveDevice each re-post
 * themselves to the window's UI thread with BeginInvoke when called from another thread. A caller
 * on a worker thread therefore returns before the row changes, and the row work runs later under
 * m_deviceListLocker. Rows are found by exact comparison of the first-column text. AddDevice also
 * stores the device specific string in the row's Tag, which RemoveDevice falls back on when the
 * name finds nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Ixdalin.Omneo.FirmwareUploadTool.UI;

namespace Ixdalin.Dalrenex.FirmwareUploadTool.UI.Dialogs
{
    public class FailsafeDevicesWindow : Form
    {
        /// <summary>
        /// Taken by all three row methods around every scan and change of m_lvDevices.Items.
        /// </summary>
        private readonly object m_deviceListLocker = new object();
        /// <summary>
        /// Keyed by device name. RemoveDevice deletes the entry for the name it is given once a row
        /// is removed.
        /// </summary>
        private readonly SortedDictionary<string, string> m_deviceNameIpPair = new SortedDictionary<string, string>();

        public FailsafeDevicesWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Each string becomes a row with only a name column and a null Tag. Such a row has no
        /// status until UpdateDeviceStatus appends one, and RemoveDevice can find it only by name.
        /// </summary>
        public FailsafeDevicesWindow(ReadOnlyCollection<string> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            this.InitializeComponent();

            foreach (string item in items)
            {
                m_lvDevices.Items.Add(item);
            }
        }

        /// <summary>
        /// Adds a row unless the name is null or empty, or an existing row already covers the
        /// device. The null check on deviceSpecific runs before the thread switch, so the exception
        /// reaches the calling thread.
        /// </summary>
        public void AddDevice(string deviceSpecific, string deviceName, FailsafeDeviceStatus status)
        {
            if (deviceSpecific == null)
            {
                throw new ArgumentNullException("deviceSpecific");
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => this.AddDevice(deviceSpecific, deviceName, status)));
                return;
            }

            if (!string.IsNullOrEmpty(deviceName))
            {
                lock (m_deviceListLocker)
                {
                    // A device with the same name shall not be added
                    bool deviceAlreadyExists = false;
                    // First test: an exact, case-sensitive match of the whole name.
                    foreach (ListViewItem viewItem in m_lvDevices.Items)
                    {
                        if ((viewItem.SubItems.Count > 0) && !string.IsNullOrEmpty(viewItem.SubItems[0].Text) && viewItem.SubItems[0].Text.Equals(deviceName, StringComparison.Ordinal))
                        {
                            deviceAlreadyExists = true;
                            break;
                        }
                    }

                    if (!deviceAlreadyExists)
                    {
                        // A device whose name already contains this device specific shall not be added
                        foreach (ListViewItem viewItem in m_lvDevices.Items)
                        {
                            // The second test is looser: a case-insensitive substring. With
                            // deviceSpecific "ab12", an existing row named "Amp-AB12-Left" blocks
                            // the new row even though the names differ.
                            if ((viewItem.SubItems.Count > 0) && !string.IsNullOrEmpty(viewItem.SubItems[0].Text) && viewItem.SubItems[0].Text.ToUpperInvariant().Contains(deviceSpecific.ToUpperInvariant()))
                            {
                                deviceAlreadyExists = true;
                                break;
                            }
                        }
                    }

                    if (!deviceAlreadyExists)
                    {
                        ListViewItem newItem = new ListViewItem(new[] { deviceName, status.ToString() });
                        // The Tag lets RemoveDevice find this row when the caller knows only the
                        // device specific.
                        newItem.Tag = deviceSpecific;

                        m_lvDevices.Items.Add(newItem);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the status of the first row whose name matches exactly. An unknown, null or empty
        /// name changes nothing.
        /// </summary>
        public void UpdateDeviceStatus(string deviceName, FailsafeDeviceStatus status)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => this.UpdateDeviceStatus(deviceName, status)));
                return;
            }

            if (!string.IsNullOrEmpty(deviceName))
            {
                lock (m_deviceListLocker)
                {
                    foreach (ListViewItem viewItem in m_lvDevices.Items)
                    {
                        if ((viewItem.SubItems.Count > 0) && !string.IsNullOrEmpty(viewItem.SubItems[0].Text) && viewItem.SubItems[0].Text.Equals(deviceName, StringComparison.Ordinal))
                        {
                            // Rows made by the string-list constructor have only one sub-item, so
                            // the status column is appended rather than overwritten.
                            if (viewItem.SubItems.Count < 2)
                            {
                                viewItem.SubItems.Add(status.ToString());
                            }
                            else if (!viewItem.SubItems[1].Text.Equals(status.ToString(), StringComparison.Ordinal))
                            {
                                viewItem.SubItems[1].Text = status.ToString();
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes at most one row: the first whose name equals name exactly, or else the first
        /// whose Tag equals deviceSpecific ignoring case. A null name matches no row by name, so
        /// the Tag search decides.
        /// </summary>
        public void RemoveDevice(string deviceSpecific, string name)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => this.RemoveDevice(deviceSpecific, name)));
                return;
            }

            lock (m_deviceListLocker)
            {
                // First try to match the device via its name
                ListViewItem viewItem = null;
                foreach (ListViewItem item in m_lvDevices.Items)
                {
                    if ((item.SubItems.Count > 0) && !string.IsNullOrEmpty(item.SubItems[0].Text) && item.SubItems[0].Text.Equals(name, StringComparison.Ordinal))
                    {
                        viewItem = item;
                        break;
                    }
                }

                // No match via the device name found, try it via the device specific
                if (viewItem == null)
                {
                    foreach (ListViewItem item in m_lvDevices.Items)
                    {
                        if ((item.SubItems.Count > 0) && !string.IsNullOrEmpty(item.SubItems[0].Text))
                        {
                            var viewItemDeviceSpecific = (item.Tag != null) ? item.Tag as string : null;
                            if ((viewItemDeviceSpecific != null) && viewItemDeviceSpecific.Equals(deviceSpecific, StringComparison.OrdinalIgnoreCase))
                            {
                                viewItem = item;
                                break;
                            }
                        }
                    }
                }

                if (viewItem != null)
                {
                    // The dictionary entry is dropped by the given name, also when the row was
                    // found through its Tag.
                    m_lvDevices.Items.Remove(viewItem);
                    if (name != null)
                    {
                        m_deviceNameIpPair.Remove(name);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region windows form designer generated code

        private System.ComponentModel.IContainer components;
        private GroupBox gbDevices;
        private ListView m_lvDevices;
        private Button m_closeBtn;
        private Label label1;
        private ColumnHeader columnHeader1;
        private HelpProvider helpProvider1;
        private ColumnHeader columnHeader2;

        /// <summary>
        /// Layout, texts and sizes come from the form's resource file. The list view is in details
        /// mode with two columns and single selection. The window is TopMost, and the selection and
        /// closing handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FailsafeDevicesWindow));
            this.gbDevices = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_lvDevices = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.m_closeBtn = new System.Windows.Forms.Button();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.gbDevices.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbDevices
            // 
            resources.ApplyResources(this.gbDevices, "gbDevices");
            this.gbDevices.Controls.Add(this.label1);
            this.gbDevices.Controls.Add(this.m_lvDevices);
            this.gbDevices.Name = "gbDevices";
            this.gbDevices.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_lvDevices
            // 
            resources.ApplyResources(this.m_lvDevices, "m_lvDevices");
            this.m_lvDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.m_lvDevices.FullRowSelect = true;
            this.m_lvDevices.GridLines = true;
            this.m_lvDevices.MultiSelect = false;
            this.m_lvDevices.Name = "m_lvDevices";
            this.m_lvDevices.TabStop = false;
            this.m_lvDevices.UseCompatibleStateImageBehavior = false;
            this.m_lvDevices.View = System.Windows.Forms.View.Details;
            this.m_lvDevices.SelectedIndexChanged += new System.EventHandler(this.OnLvSelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // m_closeBtn
            // 
            resources.ApplyResources(this.m_closeBtn, "m_closeBtn");
            this.m_closeBtn.Name = "m_closeBtn";
            this.m_closeBtn.UseVisualStyleBackColor = true;
            this.m_closeBtn.Click += new System.EventHandler(this.OnCloseButtonClicked);
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // FailsafeDevicesWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_closeBtn);
            this.Controls.Add(this.gbDevices);
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.MinimizeBox = false;
            this.Name = "FailsafeDevicesWindow";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowIcon = false;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.gbDevices.ResumeLayout(false);
            this.gbDevices.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Closing by the user is cancelled and the window is only hidden, so the instance and its rows
        /// outlive every such close. Callers can keep calling AddDevice and show the window again.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes for other reasons, such as the application exiting, are let through so the
            // form really closes.
            if (e.CloseReason != CloseReason.UserClosing)
            {
                return;
            }

            this.Hide();
            e.Cancel = true;
        }

        private void OnLvSelectedIndexChanged(object sender, EventArgs e)
        {
            // disallow any selection
            foreach (object item in m_lvDevices.SelectedItems)
            {
                ((ListViewItem)(item)).Selected = false;
            }
        }

        /// <summary>
        /// Hide does not raise FormClosing, so the window keeps its rows, just as with a close from
        /// the title bar.
        /// </summary>
        private void OnCloseButtonClicked(object sender, EventArgs e)
        {
            this.Hide();
        }

        #endregion
    }
}

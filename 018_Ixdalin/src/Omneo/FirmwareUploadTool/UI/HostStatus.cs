using Ixdalin.Omneo.DataTypes;
using Ixdalin.Omneo.FirmwareUploadTool.UI.Controls;
using Ixdalin.Omneo.FirmwareUploadTool.UI.Properties;
using Ixdalin.Omneo.FirmwareUploadTool.Upload;
using Ixdalin.Omneo.Helpers;
using Oca.Occ.DataTypes.Framework;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Forms;

namespace Ixdalin.Omneo.FirmwareUploadTool.UI
{
    /// <summary>
    /// Represents a Host and the progress of its firmware upload
    /// </summary>
    public class HostStatus : BaseClass
    {
        #region Member Variables

        /// <summary>
        /// Host Status objects for each component on a host
        /// </summary>
        private sealed class ComponentStatus : BaseClass
        {
            #region Member Variables

            /// <summary>
            /// Component's percentage complete progress
            /// </summary>
            private double m_progress;

            /// <summary>
            /// Progress bar for the component
            /// </summary>
            private ProgressBar m_progressBar;

            /// <summary>
            /// EXListView where component should be added
            /// </summary>
            private readonly EXListView m_componentListView;

            /// <summary>
            /// Component's display item
            /// </summary>
            private readonly ListViewItem m_listViewItem;

            /// <summary>
            /// Indicates whether this component can be upgraded
            /// </summary>
            private bool m_bSupported;

            /// <summary>
            /// Upload status of this component
            /// </summary>
            private FirmwareUploadStatus m_uploadStatus = FirmwareUploadStatus.Idle;


            private readonly bool m_bAdvancedMode;

            #endregion
            #region Properties

            /// <summary>
            /// Gets and sets the component's supported status and colors item text if it can be modified
            /// </summary>
            internal bool Supported
            {
                get
                {
                    return m_bSupported;
                }
                set
                {
                    m_bSupported = value;
                    if (m_bAdvancedMode)
                    {
                        foreach (ListViewItem.ListViewSubItem item in m_listViewItem.SubItems)
                        {
                            // If component can be upgraded, then color item text back to normal color
                            item.ForeColor = value ? Constants.SupportedColor : Constants.UnsupportedColor;
                        }
                    }
                }
            }

            /// <summary>
            /// Sets the highest priority running application's version for this component
            /// </summary>
            internal string Version
            {
                set
                {
                    // In non-advanced mode no list item or progress bar is created, so every
                    // display setter must stay behind this check.
                    if(m_bAdvancedMode)
                    {
                        m_listViewItem.SubItems[COMPONENTVALUESINDEX_RUNNINGAPPVERSION].Text =
                            value;
                    }
                }
            }

            /// <summary>
            /// Sets the commanded port to send the command to this component
            /// </summary>
            internal string Port
            {
                set
                {
                    if(m_bAdvancedMode)
                    {
                        m_listViewItem.SubItems[COMPONENTVALUESINDEX_PORT].Text =
                            value;
                    }
                }
            }

            internal FirmwareUploadStatus Status
            {
                set
                {
                    // Setting the same status again does nothing, so a repeated Requested does not
                    // reset progress twice.
                    if (value != m_uploadStatus)
                    {
                        m_uploadStatus = value;
                        // This runs only in advanced mode, because the item and bar exist only
                        // there. In non-advanced mode the status is only stored.
                        if (m_bAdvancedMode)
                        switch (m_uploadStatus)
                        {
                            case FirmwareUploadStatus.Wait:
                                m_listViewItem.SubItems[COMPONENTVALUESINDEX_STATUS].Text = Resources.StatusWaiting;
                                m_listViewItem.SubItems[COMPONENTVALUESINDEX_STATUS].BackColor = Constants.StatusOKBackColor;
                                m_listViewItem.SubItems[COMPONENTVALUESINDEX_STATUS].ForeColor = Constants.SupportedColor;
                                // Requested hides and zeroes the bar and resets the stored
                                // progress, so each upload starts from 0.
                                m_progressBar.Visible = false;
                                m_progressBar.Value = 0;
                                m_progress = 0;
                                break;
                            case FirmwareUploadStatus.Uploading:
                                m_listViewItem.SubItems[COMPONENTVALUESINDEX_STATUS].Text = Resources.StatusActive;
                                m_listViewItem.SubItems[COMPONENTVALUESINDEX_STATUS].BackColor = Constants.StatusOKBackColor;
                                m_listViewItem.SubItems[COMPONENTVALUESINDEX_STATUS].ForeColor = Constants.SupportedColor;
                                m_progressBar.Visible = true;
                                break;
                            case FirmwareUploadStatus.Failed:
                                m_listViewItem.SubItems[COMPONENTVALUESINDEX_STATUS].Text = Resources.StatusFailed;
                                m_listViewItem.SubItems[COMPONENTVALUESINDEX_STATUS].BackColor = Constants.StatusFailedBackColor;
                                m_listViewItem.SubItems[COMPONENTVALUESINDEX_STATUS].ForeColor = Constants.StatusFailedForeColor;
                                m_progressBar.Visible = false;
                                break;
                            case FirmwareUploadStatus.Finished:
                                m_listViewItem.SubItems[COMPONENTVALUESINDEX_STATUS].Text = Resources.StatusFinished;
                                m_listViewItem.SubItems[COMPONENTVALUESINDEX_STATUS].BackColor = Constants.StatusOKBackColor;
                                m_listViewItem.SubItems[COMPONENTVALUESINDEX_STATUS].ForeColor = Constants.SupportedColor;
                                m_progressBar.Visible = false;
                                break;
                            case FirmwareUploadStatus.Idle:
                                m_listViewItem.SubItems[COMPONENTVALUESINDEX_STATUS].Text = Resources.StatusIdle;
                                m_listViewItem.SubItems[COMPONENTVALUESINDEX_STATUS].BackColor = Constants.StatusOKBackColor;
                                m_listViewItem.SubItems[COMPONENTVALUESINDEX_STATUS].ForeColor = Constants.SupportedColor;
                                m_progressBar.Visible = false;
                                m_progressBar.Value = 0;
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Sets the component's percentage completed progress
            /// </summary>
            internal double Progress
            {
                set
                {
                    m_progress = value;
                    // In non-advanced mode the progress is only stored, because there is no bar to
                    // update.
                    if(m_bAdvancedMode)
                    {
                        // Set progress bar steps
                        if (m_progress > (m_progressBar.Value + 1) || m_progress < m_progressBar.Value)
                        {
                            // Cast to int to avoid rounding error, which may cause Win32Exception
                            m_progressBar.Value = (int)m_progress;
                        }
                    }
                }
            }
            #endregion
            #region Protected Member Methods

            /// <summary>
            /// Clean up
            /// </summary>
            /// <param name="disposing">Clean up managed object</param>
            protected override void Dispose(bool disposing)
            {
                try
                {
                    // Only execute if this object has not been disposed
                    if (!Disposed)
                    {
                        if (disposing)
                        {
                           
                            if (m_progressBar != null)
                            {
                                m_progressBar.Dispose();
                                m_progressBar = null;
                            }
                        }
                    }
                }
                finally
                {
                    // Run base class dispose
                    base.Dispose(disposing);
                }
            }

            #endregion
            #region Internal Member Methods

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="device">Physical device containing this component</param>
            /// <param name="version">Version of the component</param>
            /// <param name="lvi">List view to store the component item</param>
            /// <param name="bSupported">Indicates whether this component can be upgraded</param>
            /// <param name="bAdvancedMode">Indicates whether the component item is displayed</param>
            internal ComponentStatus(
                PhysicalDevice device,
                OcaVersion version,
                EXListView lvi,
                bool bSupported,
                bool bAdvancedMode)
            {
                m_componentListView = lvi;
                m_bSupported = bSupported;
                m_bAdvancedMode = bAdvancedMode;
                // Without advanced mode this object only carries the Supported flag. Remove then
                // passes a null item to the list view.
                if(bAdvancedMode)
                {
                    m_progressBar = new ProgressBar() { Visible = false };

                    m_listViewItem = new ListViewItem(device.DeviceName)
                    {
                        Tag = device.PhysicalDeviceId
                    };

                    m_listViewItem.SubItems.Add(new EXListViewSubItem(UploadHelpers.GetDomainFromHostName(device.Hostname)));
                    m_listViewItem.SubItems.Add(new EXListViewSubItem(device.SerialNumber));
                    m_listViewItem.SubItems.Add(new EXListViewSubItem(device.UserInventoryCode));
                    m_listViewItem.SubItems.Add(new EXListViewSubItem(device.Role));
                    m_listViewItem.SubItems.Add(new EXListViewSubItem(device.IPAddress));
                    m_listViewItem.SubItems.Add(new EXListViewSubItem(device.Port.ToString(CultureInfo.InvariantCulture)));
                    m_listViewItem.SubItems.Add(new EXListViewSubItem(UploadHelpers.MACAddressUInt64ToString(device.MACaddress)));
                    m_listViewItem.SubItems.Add(new EXListViewSubItem(version.Component.ToString()));
                    m_listViewItem.SubItems.Add(new EXListViewSubItem(HostStatus.CreateVersionString(version)));
                    m_listViewItem.SubItems.Add(Resources.StatusIdle);
                    // Supported is set only after all text sub-items are added, so every column
                    // gets the colour.
                    Supported = m_bSupported;

                    // The progress sub-item is added after the status column so the bar lands at
                    // COMPONENTVALUESINDEX_PROGRESSBAR (11).
                    var progressListItem = new EXControlListViewSubItem();
                    {
                        m_listViewItem.SubItems.Add(progressListItem);
                        m_progressBar.Tag = m_listViewItem;
                        m_progressBar.Minimum = 0;
                        m_progressBar.Maximum = 100;
                        m_progressBar.Step = 1;

                        m_componentListView.BeginUpdate();
                        m_componentListView.AddItem(m_listViewItem, m_progressBar, progressListItem);
                        m_componentListView.EndUpdate();
                    }
                }
            }

            /// <summary>
            /// Removes component from the display list
            /// </summary>
            internal void Remove()
            {
                m_componentListView.RemoveItem(m_listViewItem);
            }
            #endregion
        }

        #region Private Constants
        /// <summary>
        /// Index of the Host column for the general section
        /// </summary>
        private const int HOSTVALUESINDEX_HOST = 0;

        /// <summary>
        /// Index of the Domain column for the general section
        /// </summary>
        private const int HOSTVALUESINDEX_DOMAIN = 1;

        /// <summary>
        /// Index of the Serial Number column for the general section
        /// </summary>
        private const int HOSTVALUESINDEX_SERIAL = 2;

        /// <summary>
        /// Index of the Inventory column for the general section
        /// </summary>
        private const int HOSTVALUESINDEX_INVENTORY = 3;

        /// <summary>
        /// Index of the Role column for the general section
        /// </summary>
        private const int HOSTVALUESINDEX_ROLE = 4;

        /// <summary>
        /// Index of the IP Address column for the general section
        /// </summary>
        private const int HOSTVALUESINDEX_IPADDRESS = 5;

        /// <summary>
        /// Index of the Port column for the general section
        /// </summary>
        private const int HOSTVALUESINDEX_PORT = 6;

        /// <summary>
        /// Index of the MAC Address column for the general section
        /// </summary>
        private const int HOSTVALUESINDEX_MACADDRESS = 7;

        /// <summary>
        /// Index of the Status column for the general section
        /// </summary>
        private const int HOSTVALUESINDEX_STATUS = 10;

        /// <summary>
        /// Index of the Host column for the components section
        /// </summary>
        private const int COMPONENTVALUESINDEX_DEVICE = 0;

        /// <summary>
        /// Index of the Domain column for the components section
        /// </summary>
        private const int COMPONENTVALUESINDEX_DOMAIN = 1;

        /// <summary>
        /// Index of the Serial Number column for the components section
        /// </summary>
        private const int COMPONENTVALUESINDEX_SERIAL = 2;

        /// <summary>
        /// Index of the Inventory column for the components section
        /// </summary>
        private const int COMPONENTVALUESINDEX_INVENTORY = 3;

        /// <summary>
        /// Index of the Role column for the components section
        /// </summary>
        private const int COMPONENTVALUESINDEX_ROLE = 4;

        /// <summary>
        /// Index of the IP Address column for the components section
        /// </summary>
        private const int COMPONENTVALUESINDEX_IPADDRESS = 5;

        /// <summary>
        /// Index of the Port column for the components section
        /// </summary>
        private const int COMPONENTVALUESINDEX_PORT = 6;

        /// <summary>
        /// Index of the MAC Address column for the components section
        /// </summary>
        private const int COMPONENTVALUESINDEX_MACADDRESS = 7;

        /// <summary>
        /// Index of the Component column for the components section
        /// </summary>
        internal const int COMPONENTVALUESINDEX_COMPONENT = 8;

        /// <summary>
        /// Index of the Running App Version column for the components section
        /// </summary>
        private const int COMPONENTVALUESINDEX_RUNNINGAPPVERSION = 9;

        /// <summary>
        /// Index of the Status column for the components section
        /// </summary>
        private const int COMPONENTVALUESINDEX_STATUS = 10;


        /// <summary>
        /// Index of the Componenet Progress Bar column
        /// </summary>
        internal const int COMPONENTVALUESINDEX_PROGRESSBAR = 11;
        #endregion

        /// <summary>
        /// List of this host's components
        /// </summary>
        private readonly Dictionary<ulong, Dictionary<OmneoComponent, ComponentStatus>> m_components =
            new Dictionary<ulong, Dictionary<OmneoComponent, ComponentStatus>>();

        /// <summary>
        /// List view to store the Host Status item
        /// </summary>
        private readonly EXListView m_lvCollapsed;

        /// <summary>
        /// List view to store the component items
        /// </summary>
        private readonly EXListView m_lvComplete;

        /// <summary>
        /// Progress bar for the host
        /// </summary>
        private ProgressBar m_progressBar;

        /// <summary>
        /// Collection of components supported for upgrade
        /// </summary>
        private ReadOnlyCollection<OmneoComponent> m_supportedComponents;

        /// <summary>
        /// Display item for general information
        /// </summary>
        private ListViewItem m_hostListViewItem;

        /// <summary>
        /// Represents the total upload status of this host's components
        /// </summary>
        private FirmwareUploadStatus m_totalStatus;

        /// <summary>
        /// Represents the connection status of the physical device
        /// </summary>
        private FirmwareUploadConnectionStatus m_physicalDeviceStatus;

        /// <summary>
        /// Host's percentage complete progress
        /// </summary>
        private double m_progress;

        /// <summary>
        /// Indicates whether this host can be upgraded
        /// </summary>
        private bool m_supportedUpdateNeeded;

        /// <summary>
        /// Indicates whether this firmware upload is being run in advanced mode
        /// </summary>
        private readonly bool m_useAdvancedMode;

        #endregion

        #region Properties

        /// <summary>
        /// Gets supported components for OTA upgrade
        /// </summary>
        public ReadOnlyCollection<OmneoComponent> SupportedComponents
        {
            get
            {
                return m_supportedComponents;
            }
        }

        /// <summary>
        /// Gets and sets the connection status of the physical device
        /// </summary>
        public FirmwareUploadConnectionStatus DeviceConnectionStatus
        {
            get
            {
                return m_physicalDeviceStatus;
            }
            set
            {
                if (value != m_physicalDeviceStatus)
                {
                    m_physicalDeviceStatus = value;
                    UpdateStatus();
                }
            }
        }

        /// <summary>
        /// Gets and sets the total upload status
        /// </summary>
        public FirmwareUploadStatus Status
        {
            get
            {
                return m_totalStatus;
            }
            set
            {
                if (value != m_totalStatus)
                {
                    m_totalStatus = value;
                    UpdateStatus();
                }
            }
        }

        /// <summary>
        /// Sets the percentage completed progress
        /// </summary>
        public double Progress
        {
            get
            {
                return m_progress;
            }
            set
            {
                m_progress = value;

                // The bar is written only when progress moves past the next whole percent or goes
                // backwards. Example: with the bar at 40, values up to 41.0 leave it alone and
                // 41.5 sets 41.
                if (m_progress > (m_progressBar.Value + 1) || m_progress < m_progressBar.Value)
                {
                    // Cast to int to avoid rounding error, which may cause Win32Exception
                    m_progressBar.Value = (int)m_progress;
                }
            }
        }

        /// <summary>
        /// Get the service id of all the physical devices in the logical device
        /// </summary>
        public ReadOnlyCollection<ulong> PhysicalDevices
        {
            get
            {
                List<ulong> physicalDevices = new List<ulong>();
                foreach (ulong physicalDevice in m_components.Keys)
                {
                    physicalDevices.Add(physicalDevice);
                }
                return new ReadOnlyCollection<ulong>(physicalDevices);
            }
        }

        /// <summary>
        /// Gets the display item
        /// </summary>
        public ListViewItem ListItem
        {
            get
            {
                return m_hostListViewItem;
            }
        }

        #endregion

        #region Protected Member Methods

        /// <summary>
        /// Clean up
        /// </summary>
        /// <param name="disposing">Clean up managed object</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Only execute if this object has not been disposed
                if (!Disposed)
                {
                    if (disposing)
                    {
                        
                        if (m_progressBar != null)
                        {
                            m_progressBar.Dispose();
                            m_progressBar = null;
                        }

                        // Component rows are disposed here but not taken out of their list view.
                        // RemoveAllComponents does that.
                        foreach (ulong physicalDevice in m_components.Keys)
                        {
                            foreach (ComponentStatus component in m_components[physicalDevice].Values)
                            {
                                component.Dispose();
                            }
                        }
                    }
                }
            }
            finally
            {
                // Run base class dispose
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Public Member Methods

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="lvCollapsed">List view to store the Host Status item</param>
        /// <param name="lvComplete">List view to store the component items</param>
        /// <param name="supportedComponents">Components supported for OTA upgrade</param>
        /// <param name="useAdvancedMode">Indicates whether the upload is run in advanced mode</param>
        public HostStatus(
            EXListView lvCollapsed,
            EXListView lvComplete,
            ReadOnlyCollection<OmneoComponent> supportedComponents,
            bool useAdvancedMode)
        {
            m_lvCollapsed = lvCollapsed;
            m_lvComplete = lvComplete;
            m_supportedComponents = supportedComponents;
            m_useAdvancedMode = useAdvancedMode;
        }

        /// <summary>
        /// Adds a list of components to this host if it did not exist
        /// </summary>
        /// <param name="e">Discovery information of the logical device and its physical devices</param>
        public void SetComponents(LogicalDeviceDiscoveryEventArgs e)
        {
            if(e!= null)
            {
                PhysicalDevice primaryPhysicalDevice = null;
                PhysicalDevice secondaryPhysicalDevice = null;

                // The logical device starts as Discovered when partially discovered and
                // Undiscovered otherwise. Failed from any physical device then overrides, and
                // FailedToRetrieveInfo overrides only while nothing has failed.
                FirmwareUploadConnectionStatus deviceConnectionStatus = e.DiscoveredDevice.IsPartiallyDiscovered ? FirmwareUploadConnectionStatus.PartiallyConnected : FirmwareUploadConnectionStatus.Connected;
                foreach(PhysicalDevice physicalDevice in e.DiscoveredDevice.PhysicalDevices.Values)
                {
                    // This ends up holding the last physical device enumerated, which is the
                    // fallback when no physical device matches the leading model.
                    secondaryPhysicalDevice = physicalDevice;

                    //check if any physical device is failed
                    if (FirmwareUploadConnectionStatus.Failed == physicalDevice.DeviceConnectionStatus)
                    {
                        deviceConnectionStatus = FirmwareUploadConnectionStatus.Failed;
                    }
                    //check if any physical device is failed to retrive info
                    else if (FirmwareUploadConnectionStatus.FailedToRetrieveInfo ==
                        physicalDevice.DeviceConnectionStatus)
                    {
                        // only mark the logical device as failedtoretriveinfo if no other device failed
                        if(deviceConnectionStatus!=FirmwareUploadConnectionStatus.Failed)
                        {
                            deviceConnectionStatus = FirmwareUploadConnectionStatus.FailedToRetrieveInfo;
                        }
                    }

                    if(physicalDevice.ModelId == e.DiscoveredDevice.LeadingModelId)
                    {
                        primaryPhysicalDevice = physicalDevice;
                    }
                }

                // With no physical devices both stay null, and nothing is added or updated for
                // this event.
                primaryPhysicalDevice = primaryPhysicalDevice == null ?
                    secondaryPhysicalDevice : primaryPhysicalDevice;
                if(primaryPhysicalDevice != null)
                {
                    // Add general item for host
                    if (null == m_hostListViewItem)
                    {
                        m_hostListViewItem = new ListViewItem(primaryPhysicalDevice.DeviceName)
                        {
                            Tag = e.DiscoveredDevice.LogicalDeviceId
                        };

                        m_hostListViewItem.SubItems.Add(new EXListViewSubItem(UploadHelpers.GetDomainFromHostName(primaryPhysicalDevice.Hostname)));

                        if(m_useAdvancedMode)
                        {
                            if (!String.IsNullOrEmpty(primaryPhysicalDevice.AdditionalSerialNumber))
                            {
                                m_hostListViewItem.SubItems.Add(new EXListViewSubItem(
                                    string.Format(CultureInfo.InvariantCulture, "{0} (original {1})", primaryPhysicalDevice.AdditionalSerialNumber, primaryPhysicalDevice.SerialNumber)));
                            }
                            else
                            {
                                m_hostListViewItem.SubItems.Add(new EXListViewSubItem(primaryPhysicalDevice.SerialNumber));
                            }
                        }
                        else if (!String.IsNullOrEmpty(primaryPhysicalDevice.AdditionalSerialNumber))
                        {
                            m_hostListViewItem.SubItems.Add(new EXListViewSubItem(primaryPhysicalDevice.AdditionalSerialNumber));
                        }
                        else
                        {
                            m_hostListViewItem.SubItems.Add(new EXListViewSubItem(primaryPhysicalDevice.SerialNumber));
                        }

                        m_hostListViewItem.SubItems.Add(new EXListViewSubItem(primaryPhysicalDevice.UserInventoryCode));
                        m_hostListViewItem.SubItems.Add(new EXListViewSubItem(primaryPhysicalDevice.Role));
                        m_hostListViewItem.SubItems.Add(new EXListViewSubItem(primaryPhysicalDevice.IPAddress));
                        m_hostListViewItem.SubItems.Add(new EXListViewSubItem(
                            string.Format(CultureInfo.InvariantCulture, "{0}", primaryPhysicalDevice.Port)));
                        m_hostListViewItem.SubItems.Add(new EXListViewSubItem(UploadHelpers.MACAddressUInt64ToString(primaryPhysicalDevice.MACaddress)));
                        // The host row keeps column 8 empty so its later columns line up with the
                        // component row's indexes, with revision at 9, status at 10 and progress
                        // bar at 11.
                        m_hostListViewItem.SubItems.Add(new EXListViewSubItem(String.Empty));
                        string strRevision = Resources.Unknown;
                        bool revisionSet = false;
                        if (!string.IsNullOrEmpty(primaryPhysicalDevice.DeviceRevisionId))
                        {
                            // Normally a primary device would prefer the application DRI from the AppFw Device Info (module link 16)
                            // but until we can get this information from other physical devices we want to ensure the primary
                            // device's DRI covers the Omneo Protocol Stack (legacy/DR1/302x) default (module link 1) available on
                            // older devices.
                            // The current workaround looks for "OMNEO" but then excludes "P" (PoE) and could cause occasional
                            // lack of visibility, after which the logic will revert to last known good...
                            if (!primaryPhysicalDevice.DeviceRevisionId.StartsWith("OMNEO", StringComparison.Ordinal) ||
                                !primaryPhysicalDevice.DeviceRevisionId.Contains(" P"))
                            {
                                strRevision = primaryPhysicalDevice.DeviceRevisionId;
                                revisionSet = true;
                            }
                        }

                        bool foundAppVersion = false;
                        // Fallback order is Application or OmneoIP2Application, then
                        // All_Fw_and_Config shown with the bootloader prefix, then the first
                        // listed version.
                        if(!revisionSet && primaryPhysicalDevice.Versions != null)
                        {
                            //look for app component type version
                            foreach(OcaVersion version in primaryPhysicalDevice.Versions )
                            {
                                if((OmneoComponent)version.Component == OmneoComponent.Application ||
                                    (OmneoComponent)version.Component == OmneoComponent.OmneoIP2Application)
                                {
                                    strRevision =
                                        CreateVersionString(version);
                                    foundAppVersion = true;
                                    break;
                                }
                            }

                            if (!foundAppVersion)
                            {
                                foreach (OcaVersion version in primaryPhysicalDevice.Versions)
                                {
                                    if ((OmneoComponent)version.Component == OmneoComponent.All_Fw_and_Config)
                                    {
                                        strRevision =
                                            string.Format(
                                            CultureInfo.InvariantCulture,
                                            "{0} {1}",
                                            Resources.Bootloader,
                                            CreateVersionString(version));
                                        foundAppVersion = true;
                                        break;
                                    }
                                }

                                if (!foundAppVersion && primaryPhysicalDevice.Versions.Count > 0 )
                                {
                                    //no app or bl version
                                    strRevision =
                                        CreateVersionString(primaryPhysicalDevice.Versions[0]);
                                }
                            }

                        }

                        m_hostListViewItem.SubItems.Add(new EXListViewSubItem(strRevision));             

                        m_hostListViewItem.SubItems.Add(new EXListViewSubItem(
                            CreateDeviceStatusString(String.Empty,FirmwareUploadStatus.Idle, deviceConnectionStatus)));
                        var progressListItem = new EXControlListViewSubItem();
                        m_hostListViewItem.SubItems.Add(progressListItem);

                        m_progressBar = new ProgressBar()
                        {
                            Tag = m_hostListViewItem,
                            Minimum = 0,
                            Maximum = 100,
                            Step = 1
                        };

                        m_lvCollapsed.BeginUpdate();
                        m_lvCollapsed.AddItem(m_hostListViewItem, m_progressBar, progressListItem);
                        m_lvCollapsed.EndUpdate();

                    }
                    else
                    {
                        // Update device name
                        if (!String.IsNullOrEmpty(primaryPhysicalDevice.DeviceName))
                        {
                            m_hostListViewItem.SubItems[HOSTVALUESINDEX_HOST].Text = primaryPhysicalDevice.DeviceName;
                        }

                        // Update domain
                        string strHostDomain = UploadHelpers.GetDomainFromHostName(primaryPhysicalDevice.Hostname);
                        if (!String.IsNullOrEmpty(strHostDomain))
                        {
                            m_hostListViewItem.SubItems[HOSTVALUESINDEX_DOMAIN].Text = strHostDomain;
                        }

                        // Update serial number
                        if (m_useAdvancedMode)
                        {
                            if (!String.IsNullOrEmpty(primaryPhysicalDevice.AdditionalSerialNumber))
                            {
                                m_hostListViewItem.SubItems[HOSTVALUESINDEX_SERIAL].Text =
                                     string.Format(CultureInfo.InvariantCulture, "{0} (original {1})",
                                     primaryPhysicalDevice.AdditionalSerialNumber,
                                     primaryPhysicalDevice.SerialNumber);
                            }
                            else if (!String.IsNullOrEmpty(primaryPhysicalDevice.SerialNumber))
                            {
                                m_hostListViewItem.SubItems[HOSTVALUESINDEX_SERIAL].Text = primaryPhysicalDevice.SerialNumber;
                            }
                        }
                        else if (!String.IsNullOrEmpty(primaryPhysicalDevice.AdditionalSerialNumber))
                        {
                            m_hostListViewItem.SubItems[HOSTVALUESINDEX_SERIAL].Text = primaryPhysicalDevice.AdditionalSerialNumber;
                        }
                        else if (!String.IsNullOrEmpty(primaryPhysicalDevice.SerialNumber))
                        {
                            m_hostListViewItem.SubItems[HOSTVALUESINDEX_SERIAL].Text = primaryPhysicalDevice.SerialNumber;
                        }

                        // Update inventory code
                        m_hostListViewItem.SubItems[HOSTVALUESINDEX_INVENTORY].Text = primaryPhysicalDevice.UserInventoryCode;

                        // Update role
                        m_hostListViewItem.SubItems[HOSTVALUESINDEX_ROLE].Text = primaryPhysicalDevice.Role;

                        // Update IP address
                        if (!String.IsNullOrEmpty(primaryPhysicalDevice.IPAddress))
                        {
                            m_hostListViewItem.SubItems[HOSTVALUESINDEX_IPADDRESS].Text = primaryPhysicalDevice.IPAddress;
                        }

                        // Update port
                        if (0 != primaryPhysicalDevice.Port)
                        {
                            m_hostListViewItem.SubItems[HOSTVALUESINDEX_PORT].Text = string.Format(
                                CultureInfo.InvariantCulture, "{0}", primaryPhysicalDevice.Port);
                        }

                        // Update MAC address
                        if (0 != primaryPhysicalDevice.MACaddress)
                        {
                            m_hostListViewItem.SubItems[HOSTVALUESINDEX_MACADDRESS].Text =
                                UploadHelpers.MACAddressUInt64ToString(primaryPhysicalDevice.MACaddress);
                        }


                        //update version
                        m_hostListViewItem.SubItems[COMPONENTVALUESINDEX_COMPONENT].Text = string.Empty;

                        string strRevision = Resources.Unknown;
                        bool revisionSet = false;
                        if (!string.IsNullOrEmpty(primaryPhysicalDevice.DeviceRevisionId))
                        {
                            // Normally a primary device would prefer the application DRI from the AppFw Device Info (module link 16)
                            // but until we can get this information from other physical devices we want to ensure the primary
                            // device's DRI covers the Omneo Protocol Stack (legacy/DR1/302x) default (module link 1) available on
                            // older devices.
                            // The current workaround looks for "OMNEO" but then excludes "P" (PoE) and could cause occasional
                            // lack of visibility, after which the logic will revert to last known good...
                            if (!primaryPhysicalDevice.DeviceRevisionId.StartsWith("OMNEO", StringComparison.Ordinal) ||
                                !primaryPhysicalDevice.DeviceRevisionId.Contains(" P"))
                            {
                                strRevision = primaryPhysicalDevice.DeviceRevisionId;
                                revisionSet = true;
                            }
                        }

                        bool foundAppVersion = false;
                        if (!revisionSet && primaryPhysicalDevice.Versions != null)
                        {
                            //look for app component type version
                            foreach (OcaVersion version in primaryPhysicalDevice.Versions)
                            {
                                if ((OmneoComponent)version.Component == OmneoComponent.Application ||
                                    (OmneoComponent)version.Component == OmneoComponent.OmneoIP2Application)
                                {
                                    strRevision =
                                        CreateVersionString(version);
                                    foundAppVersion = true;
                                    break;
                                }
                            }

                            if (!foundAppVersion)
                            {
                                foreach (OcaVersion version in primaryPhysicalDevice.Versions)
                                {
                                    if ((OmneoComponent)version.Component == OmneoComponent.All_Fw_and_Config)
                                    {
                                        strRevision =
                                            string.Format(
                                            CultureInfo.InvariantCulture,
                                            "{0} {1}",
                                            Resources.Bootloader,
                                            CreateVersionString(version));
                                        foundAppVersion = true;
                                        break;
                                    }
                                }

                                if (!foundAppVersion && primaryPhysicalDevice.Versions.Count > 0)
                                {
                                    // no app or bl version
                                    strRevision =
                                        CreateVersionString(primaryPhysicalDevice.Versions[0]);
                                }
                            }
                        }

                        m_hostListViewItem.SubItems[COMPONENTVALUESINDEX_RUNNINGAPPVERSION].Text = strRevision;

                        // The current status text is passed in so an existing error or
                        // partial-discovery status is kept or cleared by CreateDeviceStatusString
                        // rather than overwritten.
                        m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].Text = 
                            CreateDeviceStatusString(
                            m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].Text, 
                            FirmwareUploadStatus.Idle, 
                            deviceConnectionStatus);
                    }

                    // Add components
                    foreach (PhysicalDevice physicalDevice in e.DiscoveredDevice.PhysicalDevices.Values)
                    {
                        List<OmneoComponent> discoveredDeviceComponents = new List<OmneoComponent>();

                        if (physicalDevice.Versions != null)
                        {
                            foreach (OcaVersion version in physicalDevice.Versions)
                            {
                                OmneoComponent component = (OmneoComponent)version.Component;

                                if (!discoveredDeviceComponents.Contains(component))
                                {
                                    discoveredDeviceComponents.Add(component);
                                }

                                ComponentStatus cs;
                                // The per-device dictionary is created lazily, only once a device
                                // reports at least one version. Devices with no versions never get
                                // a key in PhysicalDevices.
                                if (!m_components.TryGetValue(physicalDevice.PhysicalDeviceId, out _))
                                {
                                    m_components.Add(physicalDevice.PhysicalDeviceId, new Dictionary<OmneoComponent, ComponentStatus>());
                                }

                                // Each component is keyed by physical device and component type. A
                                // repeated type in one version list updates the existing row
                                // rather than adding a second one.
                                if (m_components[physicalDevice.PhysicalDeviceId].TryGetValue(component, out cs))
                                {
                                    // Component already exists so just update the version
                                    cs.Version = CreateVersionString(version);
                                    // The port comes from the primary physical device, not from
                                    // the device that owns this component.
                                    cs.Port = primaryPhysicalDevice.Port.ToString(CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    // Add a new component to the host
                                    bool supported;
                                    // All_Fw_and_Config counts as supported whenever either
                                    // application component is supported, because uploading goes
                                    // through the application.
                                    if (component == OmneoComponent.All_Fw_and_Config &&
                                        (m_supportedComponents.Contains(OmneoComponent.Application) ||
                                        m_supportedComponents.Contains(OmneoComponent.OmneoIP2Application)))
                                    {
                                        // we can always upload to App if it is supported
                                        supported = true;
                                    }
                                    else
                                    {
                                        supported = m_supportedComponents.Contains(component);
                                    }
                                    m_components[physicalDevice.PhysicalDeviceId].Add(component,
                                        new ComponentStatus(
                                        physicalDevice,
                                        version, m_lvComplete, supported, m_useAdvancedMode));

                                }
                            }
                        }
                    }
                    // Handle unsupported H-W
                    m_supportedUpdateNeeded = true;
                    SetSupported();
                }
            }
        }

        /// <summary>
        /// Remove all Omneo components from hosts
        /// </summary>
        public void RemoveAllComponents()
        {
            // Rows are only taken out of the list view. The entries stay in m_components and are
            // still used by later SetComponents calls.
            if (null != m_components)
            {
                foreach (var physicalDeviceCollection in m_components.Values)
                {
                    foreach (var component in physicalDeviceCollection.Values)
                    {
                        component.Remove();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when some component row received the status. When the exact component
        /// is missing, an application request falls to All_Fw_and_Config, and an All_Fw_and_Config
        /// request falls to Application and then OmneoIP2Application. Any other miss is logged.
        /// </summary>
        public bool SetComponentStatus(ulong physicalDeviceId, OmneoComponent component, FirmwareUploadStatus status)
        {
            bool bRetVal = false;

            if (m_components.TryGetValue(physicalDeviceId, out var components))
            {
                if (components.TryGetValue(component, out var cs))
                {
                    // Set status on existing component
                    cs.Status = status;
                    bRetVal = true;
                }
                else if (components.TryGetValue(OmneoComponent.All_Fw_and_Config,
                    out var blcs) &&
                    (OmneoComponent.Application == component ||
                    OmneoComponent.OmneoIP2Application == component))
                {
                    // Set status if on bootloader status if blfw/config
                    // with app component
                    blcs.Status = status;
                    bRetVal = true;
                }
                else if (component == OmneoComponent.All_Fw_and_Config)
                {
                    if (components.TryGetValue(OmneoComponent.Application,
                        out var appcs))
                    {
                        // Set app status if present and blfw/config request
                        appcs.Status = status;
                        bRetVal = true;
                    }
                    else if (components.TryGetValue(OmneoComponent.OmneoIP2Application,
                        out var ip2cs))
                    {
                        // Set OmneoIP2Application status if present and blfw/config request
                        ip2cs.Status = status;
                        bRetVal = true;
                    }
                    else
                    {
                        Oca.HostInterface.Interfaces.OcfHostInterface.LogWarning(
                            "SetComponentStatus "+
                            "m_components with physId {0} component {1} not found {2}",
                            physicalDeviceId,component,status);
                    }
                }
                else
                {
                    // Component not found!
                    Oca.HostInterface.Interfaces.OcfHostInterface.LogWarning(
                        "SetComponentStatus "+
                        "m_components with physId {0} component {1} not found {2}",
                        physicalDeviceId, component, status);
                }

            }
            else
            {
                Oca.HostInterface.Interfaces.OcfHostInterface.LogWarning(
                    "SetComponentStatus "+
                    "m_components physId not found {0} {1} {2}",
                    physicalDeviceId, component, status);
            }
            return bRetVal;
        }

        /// <summary>
        /// Set a component's progress
        /// </summary>
        /// <param name="physicalDeviceId">Physical device containing the component</param>
        /// <param name="component">Component to set</param>
        /// <param name="progress">Component's percentage complete progress</param>
        public void SetComponentProgress(ulong physicalDeviceId, OmneoComponent component, double progress)
        {
            // This uses the same fallback as SetComponentStatus, but a missing device or component
            // is ignored silently.
            if (m_components.TryGetValue(physicalDeviceId, out var components))
            {
                if (components.TryGetValue(component, out var cs))
                {
                    cs.Progress = progress;
                } else if (components.TryGetValue(OmneoComponent.All_Fw_and_Config,
                    out var blcs) &&
                    (OmneoComponent.Application == component ||
                    OmneoComponent.OmneoIP2Application == component))
                {
                    // Set progress if on bootloader status if blfw/config
                    // with app component
                    blcs.Progress = progress;
                }
                else if (component == OmneoComponent.All_Fw_and_Config)
                {
                    if (components.TryGetValue(OmneoComponent.Application,
                        out var appcs))
                    {
                        // Set app progress if present and blfw/config request
                        appcs.Progress = progress;
                    }
                    else if (components.TryGetValue(OmneoComponent.OmneoIP2Application,
                        out var ip2cs))
                    {
                        // Set OmneoIP2Application progress if present and blfw/config request
                        ip2cs.Progress = progress;
                    }
                }
            }
        }

        /// <summary>
        /// Refresh the supported status
        /// </summary>
        public void Refresh()
        {
            // Handle unsupported H-W
            SetSupported();
        }

        /// <summary>
        /// Replaces the supported set and recolours every component row. The host row is recoloured
        /// only at the next Refresh or SetComponents.
        /// </summary>
        public void ChangeSupportedComponents(ReadOnlyCollection<OmneoComponent> supportedComponents)
        {
            m_supportedComponents = supportedComponents;

            // refresh the supported component column,
            // model replacements also need this to be uploaded.
            foreach (ulong devkey in m_components.Keys)
            {
                foreach (KeyValuePair<OmneoComponent, ComponentStatus> kvp in m_components[devkey])
                {
                    // Support is paired both ways. All_Fw_and_Config is supported when an
                    // application is, and either application is supported when All_Fw_and_Config
                    // is.
                    if ((m_supportedComponents.Contains(OmneoComponent.Application) ||
                        m_supportedComponents.Contains(OmneoComponent.OmneoIP2Application)) &&
                        kvp.Key == OmneoComponent.All_Fw_and_Config)
                    {
                        // this is supported by the app before bl
                        kvp.Value.Supported = true;
                    }
                    else
                    {
                        if (m_supportedComponents.Contains(OmneoComponent.All_Fw_and_Config) &&
                            (kvp.Key == OmneoComponent.Application ||
                             kvp.Key == OmneoComponent.OmneoIP2Application))
                        {
                            // this is supported by the bl before app
                            kvp.Value.Supported = true;
                        }
                        else
                        {
                            // Component supported
                            kvp.Value.Supported = m_supportedComponents.Contains(kvp.Key);
                        }
                    }
                }
            }

            // Handle unsupported H-W
            m_supportedUpdateNeeded = true;
        }

        #endregion
        #region Private Member Methods

        /// <summary>
        /// Updates the display when the status is changed
        /// </summary>
        private void UpdateStatus()
        {
            // This needs SetComponents to have built the host row and bar first. Setting Status or
            // DeviceConnectionStatus before then fails on the null row.
            switch (m_totalStatus)
            {
                case FirmwareUploadStatus.Wait:
                    m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].Text = Resources.StatusWaiting;
                    m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].BackColor = Constants.StatusOKBackColor;
                    m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].ForeColor = Constants.SupportedColor;
                    // Requested resets the stored progress and the bar, so a rerun starts from
                    // zero. Failed and Finished keep the last value.
                    m_progressBar.Visible = false;
                    m_progressBar.Value = 0;
                    m_progress = 0;
                    break;

                case FirmwareUploadStatus.Uploading:
                    m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].Text = Resources.StatusActive;
                    m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].BackColor = Constants.StatusOKBackColor;
                    m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].ForeColor = Constants.SupportedColor;
                    m_progressBar.Visible = true;
                    break;

                case FirmwareUploadStatus.Failed:
                    m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].Text = Resources.StatusFailed;
                    m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].BackColor = Constants.StatusFailedBackColor;
                    m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].ForeColor = Constants.StatusFailedForeColor;
                    m_progressBar.Visible = false;
                    break;

                case FirmwareUploadStatus.Finished:
                    m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].Text = Resources.StatusFinished;
                    m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].BackColor = Constants.StatusOKBackColor;
                    m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].ForeColor = Constants.SupportedColor;
                    m_progressBar.Visible = false;
                    break;

                // The connection status is shown only while no upload is in progress. Any upload
                // status hides it.
                case FirmwareUploadStatus.Idle:
                    {
                        switch(m_physicalDeviceStatus)
                        {
                            case FirmwareUploadConnectionStatus.Lost:
                        m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].Text = Resources.StatusLost;
                        m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].BackColor = Constants.StatusOKBackColor;
                        m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].ForeColor = Constants.SupportedColor;
                        m_progressBar.Visible = false;
                        m_progressBar.Value = 0;
                            break;
                            case FirmwareUploadConnectionStatus.Failed:
                        m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].Text = Resources.StatusFailedToConnect;
                        m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].BackColor = Constants.StatusFailedBackColor;
                        m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].ForeColor = Constants.StatusFailedForeColor;
                        m_progressBar.Visible = false;
                        m_progressBar.Value = 0;
                            break;
                            case FirmwareUploadConnectionStatus.FailedToRetrieveInfo:
                        m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].Text = Resources.StatusFailedToRetrieveInformation;
                        m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].BackColor = Constants.StatusFailedBackColor;
                        m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].ForeColor = Constants.StatusFailedForeColor;
                        m_progressBar.Visible = false;
                        m_progressBar.Value = 0;
                        break;
                            case FirmwareUploadConnectionStatus.PartiallyConnected:
                        m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].Text = Resources.StatusPartiallyDiscovered;
                        m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].BackColor = Constants.StatusOKBackColor;
                        m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].ForeColor = Constants.SupportedColor;
                        m_progressBar.Visible = false;
                        m_progressBar.Value = 0;
                        break;
                            default:
                        m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].Text = Resources.StatusIdle;
                        m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].BackColor = Constants.StatusOKBackColor;
                        m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].ForeColor = Constants.SupportedColor;
                        m_progressBar.Visible = false;
                        m_progressBar.Value = 0;
                        break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// If 'Supported' status needs to be updated then update all values to reflect the change
        /// </summary>
        private void SetSupported()
        {
            if (m_supportedUpdateNeeded)
            {
                bool bHostSupported = false;
                // Loop through all components to look for at least one supported component
                foreach (ulong device in m_components.Keys)
                {
                    foreach (ComponentStatus component in m_components[device].Values)
                    {
                        if (component.Supported)
                        {
                            bHostSupported = true;
                            break;
                        }
                    }
                }
                // The host row is green when at least one component on any physical device is
                // supported, and grey otherwise. The status cell keeps its failed colour after
                // this recolouring.
                if (m_hostListViewItem != null)
                {
                    // Set color for all items in host display list if the status is not already set to failed
                    foreach (ListViewItem.ListViewSubItem item in m_hostListViewItem.SubItems)
                    {
                        // If component can be upgraded, then color item text back to normal color
                        item.ForeColor = bHostSupported ? Constants.SupportedColor : Constants.UnsupportedColor;
                    }
                    if (m_totalStatus == FirmwareUploadStatus.Failed)
                    {
                        m_hostListViewItem.SubItems[HOSTVALUESINDEX_STATUS].ForeColor = Constants.StatusFailedForeColor;
                    }
                }
            }
            // The flag is cleared even when it was already false, so Refresh recolours only after
            // SetComponents or ChangeSupportedComponents has requested it.
            m_supportedUpdateNeeded = false;
        }

        /// <summary>
        /// Create the more detailed version string
        /// </summary>
        /// <param name="version">Supplies the base version</param>
        /// <returns>Detailed version string</returns>
        private static string CreateVersionString(OcaVersion version)
        {
            string strRetVal;

            // Majors above 2000 get a four-digit minor, all others two digits; the build is always
            // four digits. Example: 2021/3/17 gives "2021.0003.0017", and 3/5/120 gives
            // "3.05.0120".
            if (version.Major > 2000)
            {
                strRetVal =
                    string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}.{1:D4}.{2:D4}",
                    version.Major,
                    version.Minor,
                    version.Build);
            }
            else
            {
                strRetVal =
                    string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}.{1:D2}.{2:D4}",
                    version.Major,
                    version.Minor,
                    version.Build);
            }

            return strRetVal;
        }

        /// <summary>
        /// Create the devices status
        /// </summary>
        /// <param name="current">the current status of the device</param>
        /// <returns>New Status String</returns>
        private static string CreateDeviceStatusString(string current, FirmwareUploadStatus status,FirmwareUploadConnectionStatus connectionStatus)
        {
            // For any upload status other than None this returns an empty string, so callers pass
            // None when they only want the connection status.
            string strRetVal = String.Empty;

            if (FirmwareUploadStatus.Idle == status)
            {
                // An empty or earlier connection-error status falls back to Idle only when the
                // device is now Undiscovered. Any other case maps the connection status, and
                // Undiscovered or Lost keeps the current text.
                if ((String.IsNullOrEmpty(current) ||
                    String.Equals(current, Resources.StatusFailedToConnect, StringComparison.OrdinalIgnoreCase) ||
                    String.Equals(current, Resources.StatusFailedToRetrieveInformation, StringComparison.OrdinalIgnoreCase) ||
                    String.Equals(current, Resources.StatusPartiallyDiscovered, StringComparison.OrdinalIgnoreCase)) &&
                    FirmwareUploadConnectionStatus.Connected == connectionStatus)
                {
                   // Current looks like an error status
                    strRetVal = Resources.StatusIdle;
                }
                else
                {
                    switch (connectionStatus)
                    {
                        case FirmwareUploadConnectionStatus.Failed:
                            strRetVal = Resources.StatusFailedToConnect;
                            break;
                        case FirmwareUploadConnectionStatus.FailedToRetrieveInfo:
                            strRetVal = Resources.StatusFailedToRetrieveInformation;
                            break;
                        case FirmwareUploadConnectionStatus.PartiallyConnected:
                            strRetVal = Resources.StatusPartiallyDiscovered;
                            break;
                        default:
                            // Undiscovered and Lost keep the current text, so a status already
                            // shown is not cleared by a later discovery event.
                            strRetVal = current;
                            break;
                    }
                }
            }

            return strRetVal;
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixdalin.Omneo.DataTypes;
using Ixdalin.Omneo.FirmwareUploadTool.Upload;

namespace Ixdalin.Omneo.FirmwareUploadTool.UI.Controls
{
    /// <summary>
    ///     custom control that displays the device list
    /// </summary>
    public class DeviceUploadControl : UserControl
    {
        #region Private fields

        private ReadOnlyCollection<OmneoComponent> m_supportedComponents;

        private bool[] m_colsVisible;

        /// <summary>
        /// indicates if the device upload control shows all device components, or logical devices only
        /// </summary>
        private bool m_showAllComponents;

        /// <summary>
        /// indicates if the device upload control is in advanced mode or standard mode
        /// </summary>
        private readonly bool m_useAdvancedMode;

        /// <summary>
        /// dictionary that holds all host events and their created host in it in the listview
        /// NOTE: this list contains both single physical devices and logical devices
        /// </summary>
        private readonly Dictionary<ulong, HostStatus> m_physicalDevices = new Dictionary<ulong, HostStatus>();

        /// <summary>
        /// mapping between all physical devices and the logical devices they are in
        /// </summary>
        private readonly Dictionary<ulong, ulong> m_logicalDeviceIds = new Dictionary<ulong, ulong>();

        /// <summary>
        /// a list of all selected physical devices (requires the advanced mode to work)
        /// </summary>
        private readonly List<ulong> m_selectedPhysicalDevices;

        /// <summary>
        /// a list of all selected logical or physical only devices (depending on the mode selected)
        /// </summary>
        private readonly List<ulong> m_selectedLogicalDevices;

        /// <summary>
        /// a list of logical devices that didn't fully discover, this list shouldn't get uploaded until they are complete
        /// </summary>
        private readonly List<ulong> m_partiallyDiscoveredLogicalDevices;

        /// <summary>
        /// a list of logical devices that have a status of connection hung or timeout
        /// </summary>
        private readonly List<ulong> m_failedDiscoveredLogicalDevices;

        #endregion

        /// <summary>
        ///     Event fired when column size is changed by user
        ///     (called by 'OnColumnWidthChanged')
        /// </summary>
        public event EventHandler<FirmwareColumnSizeChangedEventArgs> ColumnSizeChanged;

        /// <summary>
        /// event that is fired when the column header is clicked.
        /// (called by 'OnLvColumnHeaderClick')
        /// </summary>
        public event EventHandler<FirmwareColumnClickEventArgs> ColumnHeaderClicked;

        /// <summary>
        /// event that is fired when the device selection has changed
        /// </summary>
        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// event for when the user double-clicks a row in the listview
        /// </summary>
        public event EventHandler DoubleClickedItem;

        #region Properties

        /// <summary>
        ///     count of devices in service list
        /// </summary>
        public int Devices => m_physicalDevices.Count;

        /// <summary>
        ///     list of supported components for the list
        /// </summary>
        public ReadOnlyCollection<OmneoComponent> SupportedComponents => m_supportedComponents;

        /// <summary>
        ///     check if any items are selected
        /// </summary>
        public bool ItemsSelected => (m_showAllComponents ? m_selectedPhysicalDevices : m_selectedLogicalDevices).Count > 0;

        /// <summary>
        /// indicates if there are any items selected in the control that can be uploaded
        /// </summary>
        public bool AreSelectedItemsUploadable
        {
            get
            {
                bool isUploadable;

                if (m_showAllComponents)
                {
                    isUploadable = m_selectedPhysicalDevices.Count > 0;
                }
                else
                {
                    isUploadable = m_selectedLogicalDevices.Count > 0;

                    // In the logical view, a selection that contains any partially discovered or
                    // failed logical device blocks the whole upload. In the component view these
                    // lists are not consulted.
                    if (isUploadable)
                    {
                        foreach (ulong id in m_partiallyDiscoveredLogicalDevices)
                        {
                            if (m_selectedLogicalDevices.Contains(id))
                            {
                                isUploadable = false;
                                break;
                            }
                        }
                    }

                    if (isUploadable)
                    {
                        foreach (ulong id in m_failedDiscoveredLogicalDevices)
                        {
                            if (m_selectedLogicalDevices.Contains(id))
                            {
                                isUploadable = false;
                                break;
                            }
                        }
                    }
                }

                return isUploadable;
            }
        }

        /// <summary>
        /// indicates if the listviews need to be refreshed
        /// </summary>
        public bool RefreshRequired
        {
            get
            {
                // The all-components listview is only consulted in advanced mode and only when the
                // collapsed listview needs no refresh.
                bool state = m_lvCollapsed.RefreshRequired;

                if (!state && m_useAdvancedMode)
                {
                    state = m_lvAllComponents.RefreshRequired;
                }

                return state;
            }
        }

        /// <summary>
        /// returns a list of all the logical devices that have components selected in the control
        /// </summary>
        public ReadOnlyCollection<ulong> SelectedDevices
        {
            get
            {
                List<ulong> devices = new List<ulong>();

                if (m_showAllComponents)
                {
                    // Physical ids are mapped to their logical device, and each logical device is
                    // returned once. For example, two selected components of logical device 5
                    // yield the single entry 5. A physical id with no mapping is left out.
                    foreach (ulong macId in m_selectedPhysicalDevices)
                    {
                        ulong logicalDeviceId;
                        if (m_logicalDeviceIds.TryGetValue(macId, out logicalDeviceId))
                        {
                            if (!devices.Contains(logicalDeviceId))
                            {
                                devices.Add(logicalDeviceId);
                            }
                        }
                    }
                }
                else
                {
                    foreach (ulong logicalDeviceId in m_selectedLogicalDevices)
                    {
                        if (!devices.Contains(logicalDeviceId))
                        {
                            devices.Add(logicalDeviceId);
                        }
                    }
                }

                return new ReadOnlyCollection<ulong>(devices);
            }
        }

        /// <summary>
        ///     indicates if all device components are shown
        /// </summary>
        public bool ShowAllComponents
        {
            get { return m_showAllComponents; }
            set
            {
                // Visibility is swapped before the selections are re-applied, so the newly shown
                // listview shows the stored selection.
                m_showAllComponents = value;
                m_lvAllComponents.Visible = m_showAllComponents;
                m_lvCollapsed.Visible = !m_showAllComponents;
                UpdateListviewSelections();
            }
        }

        /// <summary>
        /// property that states if the GUI should prohibit certain actions, such as changing sorting order
        /// </summary>
        public bool Uploading
        {
            get
            {
                bool uploading = false;

                // Returns true as soon as one device is verifying or uploading, and false when the
                // list is empty.
                foreach (HostStatus status in m_physicalDevices.Values)
                {
                    if (FirmwareUploadStatus.Uploading == status.Status)
                    {
                        uploading = true;

                        break;
                    }
                }

                return uploading;
            }
        }
        #endregion

        #region ctor

        public DeviceUploadControl()
        {
            InitializeComponent();
        }

        public DeviceUploadControl(ReadOnlyCollection<OmneoComponent> supportedComponents, int[] colWidths, bool[] colsVisible, bool showAllComponents,
            bool useAdvancedMode, int sortingColumn, SortOrder sortingOrder)
        {
            if (colWidths == null)
            {
                throw new ArgumentNullException(nameof(colWidths));
            }

            if (colsVisible == null)
            {
                throw new ArgumentNullException(nameof(colsVisible));
            }

            InitializeComponent();
            m_supportedComponents = supportedComponents;
            m_colsVisible = colsVisible;
            m_showAllComponents = showAllComponents;
            m_useAdvancedMode = useAdvancedMode;

            // apply saved column widths
            for (int i = 0; i < colWidths.Length; i++)
            {
                // colsVisible is indexed by the colWidths index, so it must hold at least as many
                // entries as colWidths. A hidden column gets width 0 in both listviews, whatever
                // width was saved for it.
                if (colsVisible[i])
                {
                    m_lvAllComponents.Columns[i].Width = colWidths[i];

                    // Column 8 is the component column. It stays at width 0 in the collapsed
                    // listview even when it is visible in the component view.
                    if (HostStatus.COMPONENTVALUESINDEX_COMPONENT != i)
                    {
                        m_lvCollapsed.Columns[i].Width = colWidths[i];
                    }
                    else
                    {
                        m_lvCollapsed.Columns[i].Width = 0;
                    }
                }
                else
                {
                    m_lvAllComponents.Columns[i].Width = 0;
                    m_lvCollapsed.Columns[i].Width = 0;
                }
            }

            // The all-components listview only reports selection and column width changes in
            // advanced mode. In standard mode only the collapsed listview drives the selection
            // lists and the ColumnSizeChanged event.
            if (m_useAdvancedMode)
            {
                // instantiate listview events
                m_lvAllComponents.SelectedIndexChanged += OnDevicesListViewIndexChanged;
                m_lvAllComponents.VirtualItemsSelectionRangeChanged += OnDevicesListViewVirtualItemsSelectionRangeChanged;
                m_lvAllComponents.ColumnWidthChanged += OnColumnWidthChanged;
                m_lvAllComponents.ColumnWidthChanging += OnColumnWidthChanging;
            }

            // instantiate listview events
            m_lvCollapsed.SelectedIndexChanged += OnDevicesListViewIndexChanged;
            m_lvCollapsed.VirtualItemsSelectionRangeChanged += OnDevicesListViewVirtualItemsSelectionRangeChanged;
            m_lvCollapsed.ColumnWidthChanged += OnColumnWidthChanged;
            m_lvCollapsed.ColumnWidthChanging += OnColumnWidthChanging;

            // default to the collapsed listview if not showing all components
            m_lvCollapsed.Visible = !m_showAllComponents;
            m_lvAllComponents.Visible = m_showAllComponents;

            m_selectedPhysicalDevices = new List<ulong>();
            m_selectedLogicalDevices = new List<ulong>();
            m_partiallyDiscoveredLogicalDevices = new List<ulong>();
            m_failedDiscoveredLogicalDevices = new List<ulong>();

            // The selection lists must be created above this call, because ChangeColumnSorting
            // runs UpdateListviewSelections, which reads m_selectedLogicalDevices and
            // m_selectedPhysicalDevices. Moving this call earlier would dereference null lists.
            ChangeColumnSorting(sortingColumn, sortingOrder);
        }

        #endregion

        /// <summary>
        /// changes the list of supported components to use for uploading
        /// </summary>
        public void ChangeSupportedComponents(ReadOnlyCollection<OmneoComponent> supportedComponents)
        {
            m_supportedComponents = supportedComponents;

            // update each device to the new supported components:
            foreach (HostStatus status in m_physicalDevices.Values)
            {
                status.ChangeSupportedComponents(m_supportedComponents);
                status.Refresh();
            }
        }

        /// <summary>
        /// sets the GUI to show a device with the given components
        /// </summary>
        public void SetDevice(LogicalDeviceDiscoveryEventArgs e)
        {
            if (e != null)
            {
                HostStatus status;
                // A logical device seen for the first time gets a new HostStatus bound to both
                // listviews. Later discoveries of the same id reuse it and only refresh its
                // components.
                if (!m_physicalDevices.TryGetValue(e.DiscoveredDevice.LogicalDeviceId, out status))
                {
                    m_physicalDevices.Add(e.DiscoveredDevice.LogicalDeviceId, new HostStatus(m_lvCollapsed, m_lvAllComponents, m_supportedComponents, m_useAdvancedMode));
                }

                m_physicalDevices[e.DiscoveredDevice.LogicalDeviceId].SetComponents(e);

                // Each physical device points at its current logical device. A physical device
                // that moves to another logical device is re-pointed rather than added twice.
                foreach (ulong physicalDeviceId in e.DiscoveredDevice.PhysicalDevices.Keys)
                {
                    ulong mappedDeviceId;
                    if (m_logicalDeviceIds.TryGetValue(physicalDeviceId, out mappedDeviceId))
                    {
                        if (mappedDeviceId != e.DiscoveredDevice.LogicalDeviceId)
                        {
                            // incase the device changes logical device IDs, this should be rare
                            m_logicalDeviceIds[physicalDeviceId] = e.DiscoveredDevice.LogicalDeviceId;
                        }
                    }
                    else
                    {
                        m_logicalDeviceIds.Add(physicalDeviceId, e.DiscoveredDevice.LogicalDeviceId);
                    }
                }

                // A later complete discovery of the same logical device removes it from the
                // partial list, so uploads are allowed again.
                if (e.DiscoveredDevice.IsPartiallyDiscovered)
                {
                    if (!m_partiallyDiscoveredLogicalDevices.Contains(e.DiscoveredDevice.LogicalDeviceId))
                    {
                        m_partiallyDiscoveredLogicalDevices.Add(e.DiscoveredDevice.LogicalDeviceId);
                    }
                }
                else if (m_partiallyDiscoveredLogicalDevices.Contains(e.DiscoveredDevice.LogicalDeviceId))
                {
                    m_partiallyDiscoveredLogicalDevices.Remove(e.DiscoveredDevice.LogicalDeviceId);
                }

                // The logical device counts as failed if any of its physical devices reports a
                // hung connection or a timeout. The loop stops at the first such device.
                foreach (PhysicalDevice pd in e.DiscoveredDevice.PhysicalDevices.Values)
                {
                    if (FirmwareUploadConnectionStatus.FailedToRetrieveInfo == pd.DeviceConnectionStatus ||
                        FirmwareUploadConnectionStatus.Failed == pd.DeviceConnectionStatus)
                    {
                        if (!m_failedDiscoveredLogicalDevices.Contains(e.DiscoveredDevice.LogicalDeviceId))
                        {
                            m_failedDiscoveredLogicalDevices.Add(e.DiscoveredDevice.LogicalDeviceId);
                        }

                        // at least 1 physical device has failed, so the logical device is considered failed
                        break;
                    }
                    else if (m_failedDiscoveredLogicalDevices.Contains(e.DiscoveredDevice.LogicalDeviceId))
                    {
                        m_failedDiscoveredLogicalDevices.Remove(e.DiscoveredDevice.LogicalDeviceId);
                    }
                }
            }

            // for dynamic sorting on updates
            if (-1 != m_lvAllComponents.SortColumn && SortOrder.None != m_lvAllComponents.Order)
            {
                m_lvAllComponents.EXSort();
                m_lvCollapsed.EXSort();

                UpdateListviewSelections();
                InvalidateAllListViews();
                Invalidate();
            }
        }

        /// <summary>
        /// sets the GUI to not show a device
        /// </summary>
        public void RemoveDevice(LogicalDeviceDiscoveryEventArgs e)
        {
            if (e != null)
            {
                HostStatus status;
                // Every trace of the device is dropped: its mappings, its selections and its
                // partial and failed flags. This stops a later upload check from seeing a device
                // that is gone.
                foreach (ulong macAddress in e.DiscoveredDevice.PhysicalDevices.Keys)
                {
                    ulong deviceId;
                    if (m_logicalDeviceIds.TryGetValue(macAddress, out deviceId))
                    {
                        m_logicalDeviceIds.Remove(macAddress);
                    }

                    if (m_selectedPhysicalDevices.Contains(macAddress))
                    {
                        m_selectedPhysicalDevices.Remove(macAddress);
                    }
                }

                if (m_selectedLogicalDevices.Contains(e.DiscoveredDevice.LogicalDeviceId))
                {
                    m_selectedLogicalDevices.Remove(e.DiscoveredDevice.LogicalDeviceId);
                }

                if (m_partiallyDiscoveredLogicalDevices.Contains(e.DiscoveredDevice.LogicalDeviceId))
                {
                    m_partiallyDiscoveredLogicalDevices.Remove(e.DiscoveredDevice.LogicalDeviceId);
                }

                if (m_failedDiscoveredLogicalDevices.Contains(e.DiscoveredDevice.LogicalDeviceId))
                {
                    m_failedDiscoveredLogicalDevices.Remove(e.DiscoveredDevice.LogicalDeviceId);
                }

                // The row is removed from the collapsed listview before the status object is
                // disposed. The dictionary entry goes last, so a lookup never finds a disposed
                // status.
                if (m_physicalDevices.TryGetValue(e.DiscoveredDevice.LogicalDeviceId, out status))
                {
                    m_lvCollapsed.RemoveItem(status.ListItem);

                    status.RemoveAllComponents();
                    status.Dispose();

                    m_physicalDevices.Remove(e.DiscoveredDevice.LogicalDeviceId);
                }

                // Selections are re-applied because removing rows shifts the indices of the
                // remaining ones.
                UpdateListviewSelections();
            }
        }

        /// <summary>
        /// selects all items in the listview
        /// </summary>
        public void SelectAll()
        {
            // can only do a virtual select all from one listview
            EXListView selectionList = (m_lvAllComponents.Visible) ? m_lvAllComponents : m_lvCollapsed;
            selectionList.SelectAll();
        }

        /// <summary>
        /// clears the selected indexes
        /// </summary>
        public void UnselectAll()
        {
            // Clearing both listviews raises the selection handlers. The lists are rebuilt once
            // more afterwards so that they end up empty.
            UnselectAll(m_lvAllComponents);
            UnselectAll(m_lvCollapsed);
            UpdateSelectedDeviceLists();
        }

        /// <summary>
        ///     change column widths of list headers
        /// </summary>
        public void SetColumnWidth(int index, int width)
        {
            // remove column callbacks
            m_lvAllComponents.ColumnWidthChanged -= OnColumnWidthChanged;
            m_lvCollapsed.ColumnWidthChanged -= OnColumnWidthChanged;

            m_lvAllComponents.Columns[index].Width = width;

            // the component column stays hidden in the collapsed listview
            if (HostStatus.COMPONENTVALUESINDEX_COMPONENT != index)
            {
                m_lvCollapsed.Columns[index].Width = width;
            }

            // apply column callbacks
            m_lvAllComponents.ColumnWidthChanged += OnColumnWidthChanged;
            m_lvCollapsed.ColumnWidthChanged += OnColumnWidthChanged;
        }

        /// <summary>
        /// sets what columns in the listview are shown
        /// </summary>
        public void SetColumnsVisible(bool[] columnsVisible, int[] columnWidths)
        {
            if (columnsVisible == null)
            {
                throw new ArgumentNullException(nameof(columnsVisible));
            }

            if (columnWidths == null)
            {
                throw new ArgumentNullException(nameof(columnWidths));
            }

            // remove column callbacks
            m_lvAllComponents.ColumnWidthChanged -= OnColumnWidthChanged;
            m_lvCollapsed.ColumnWidthChanged -= OnColumnWidthChanged;

            // turn each column off or on
            for (int i = 0; i < columnsVisible.Length; i++)
            {
                // Only columns whose visibility flips are touched, so the current widths of
                // columns that stay visible are kept. columnsVisible must not be longer than
                // m_colsVisible or columnWidths.
                if (m_colsVisible[i] != columnsVisible[i])
                {
                    if (columnsVisible[i])
                    {
                        // A column turned on with a stored width of 0 gets 100 instead, so it
                        // actually appears.
                        if (0 == columnWidths[i])
                        {
                            m_lvAllComponents.Columns[i].Width = 100;

                            // the component column stays hidden in the collapsed listview
                            if (HostStatus.COMPONENTVALUESINDEX_COMPONENT != i)
                            {
                                m_lvCollapsed.Columns[i].Width = 100;
                            }
                        }
                        else
                        {
                            m_lvAllComponents.Columns[i].Width = columnWidths[i];

                            // the component column stays hidden in the collapsed listview
                            if (HostStatus.COMPONENTVALUESINDEX_COMPONENT != i)
                            {
                                m_lvCollapsed.Columns[i].Width = columnWidths[i];
                            }
                        }
                    }
                    else
                    {
                        m_lvAllComponents.Columns[i].Width = 0;
                        m_lvCollapsed.Columns[i].Width = 0;
                    }
                }
            }

            // The flags are stored after the loop because the loop compares the old flags with the
            // new ones.
            m_colsVisible = columnsVisible;

            // apply column callbacks
            m_lvAllComponents.ColumnWidthChanged += OnColumnWidthChanged;
            m_lvCollapsed.ColumnWidthChanged += OnColumnWidthChanged;
        }
        /// <summary>
        /// updates the GUI with the component's current upload status
        /// </summary>
        public bool OnUploadComponentStatus(GUIComponentStatusEventArgs e)
        {
            bool stateChanged = false;

            if (e != null)
            { // connect the events back to the GUI objects that displays the component progress
                foreach (ulong physicalDeviceId in e.Status.Keys)
                {
                    ulong logicalDeviceId;
                    HostStatus status;
                    // Both lookups must succeed, otherwise the update for that id is ignored.
                    if (m_logicalDeviceIds.TryGetValue(physicalDeviceId, out logicalDeviceId) && m_physicalDevices.TryGetValue(logicalDeviceId, out status))
                    {
                        foreach (OmneoComponent component in e.Status[physicalDeviceId].Keys)
                        {
                            status.SetComponentStatus(physicalDeviceId, component, e.Status[physicalDeviceId][component]);
                        }
                    }
                }
            }

            return stateChanged;
        }

        /// <summary>
        /// updates the GUI with the component's current upload progress
        /// </summary>
        public void OnUploadComponentProgress(GUIComponentProgressEventArgs e)
        {
            if (e != null)
            { // connect the events back to the GUI objects that displays the component progress
                foreach (ulong physicalDeviceId in e.Progress.Keys)
                {
                    ulong logicalDeviceId;
                    HostStatus status;
                    if (m_logicalDeviceIds.TryGetValue(physicalDeviceId, out logicalDeviceId) && m_physicalDevices.TryGetValue(logicalDeviceId, out status))
                    {
                        foreach (OmneoComponent component in e.Progress[physicalDeviceId].Keys)
                        {
                            status.SetComponentProgress(physicalDeviceId, component, e.Progress[physicalDeviceId][component]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// sets the status of the device in the GUI
        /// </summary>
        public bool OnLogicalDeviceStatus(GUILogicalDeviceStatusEventArgs e)
        {
            bool stateChanged = false;

            if (e != null)
            { // connect the events back to the GUI objects that displays the component progress
                foreach (ulong logicalDeviceId in e.Status.Keys)
                {
                    HostStatus status;
                    // Updates for logical device ids that are not in the list are ignored.
                    if (m_physicalDevices.TryGetValue(logicalDeviceId, out status))
                    {
                        status.Status = e.Status[logicalDeviceId];
                    }
                }
            }

            return stateChanged;
        }

        /// <summary>
        /// sets the connection status of the device in the GUI
        /// </summary>
        public bool OnLogicalConnectionStatus(GUILogicalDeviceConnectionStatusEventArgs e)
        {
            bool stateChanged = false;

            if (e != null)
            { // connect the events back to the GUI objects that displays the component progress
                foreach (ulong logicalDeviceId in e.Status.Keys)
                {
                    HostStatus status;
                    if (m_physicalDevices.TryGetValue(logicalDeviceId, out status))
                    {
                        status.DeviceConnectionStatus = e.Status[logicalDeviceId];
                    }
                }
            }

            return stateChanged;
        }

        /// <summary>
        /// sets the status of the device in the GUI
        /// </summary>
        public void OnLogicalDeviceProgress(GUILogicalDeviceProgressEventArgs e)
        {
            if (e != null)
            { // connect the events back to the GUI objects that displays the component progress
                foreach (ulong logicalDeviceId in e.Progress.Keys)
                {
                    HostStatus status;
                    if (m_physicalDevices.TryGetValue(logicalDeviceId, out status))
                    {
                        status.Progress = e.Progress[logicalDeviceId];
                    }
                }
            }
        }

        /// <summary>
        /// states if the device with the given mac address needs more time to finish the update
        /// </summary>
        public bool IsUpdateFinished(ulong macAddress)
        {
            // The device id must be in the list, otherwise the dictionary indexer throws
            // KeyNotFoundException. Only Successful and Failed count as finished, so every other
            // status reports false.
            bool state = true;

            if (m_physicalDevices[macAddress].Status != FirmwareUploadStatus.Finished && m_physicalDevices[macAddress].Status != FirmwareUploadStatus.Failed)
            {
                state = false;
            }

            return state;
        }

        /// <summary>
        /// changes the sorting order of the list view
        /// </summary>
        public void ChangeColumnSorting(int column, SortOrder order)
        {
            // Both listviews get the same column and order, so switching views keeps the same
            // sort.
            m_lvAllComponents.SortColumn = column;
            m_lvAllComponents.Order = order;
            m_lvAllComponents.EXSort();

            m_lvCollapsed.SortColumn = column;
            m_lvCollapsed.Order = order;
            m_lvCollapsed.EXSort();

            UpdateListviewSelections();
            InvalidateAllListViews();
            Invalidate();
        }

        /// <summary>
        /// forces the active listview to update
        /// </summary>
        public void InvalidateAllListViews()
        {
            // The collapsed listview is always redrawn. The all-components listview is redrawn
            // only while it is shown.
            if (m_showAllComponents)
            {
                m_lvAllComponents.Invalidate();
            }

            m_lvCollapsed.Invalidate();
        }
        #region Callbacks

        #region User GUI Callbacks

        /// <summary>
        ///     event that handles when user resizes a column in the services list and updates the list
        /// </summary>
        private void OnColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if (sender is ListView lv) // just for type checks
            {
                if (m_colsVisible[e.ColumnIndex])
                {
                    // A width of 0 is not reported, so a collapsed column never overwrites the
                    // stored width for that column.
                    if (ColumnSizeChanged != null && 0 != lv.Columns[e.ColumnIndex].Width)
                    {
                        ColumnSizeChanged(this,
                            new FirmwareColumnSizeChangedEventArgs(e.ColumnIndex,
                                lv.Columns[e.ColumnIndex].Width));
                    }
                }
                else
                {
                    // remove column callbacks
                    lv.ColumnWidthChanged -= OnColumnWidthChanged;

                    lv.Columns[e.ColumnIndex].Width = 0;

                    // apply column callbacks
                    lv.ColumnWidthChanged += OnColumnWidthChanged;
                }
            }
        }

        /// <summary>
        /// event handler when the column changes width
        /// </summary>
        private void OnColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            // don't allow a column that is turned off to show itself
            if (!m_colsVisible[e.ColumnIndex])
            {
                // Cancelling the change keeps a hidden column at 0 while the user drags its
                // divider.
                e.NewWidth = 0;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// event handler when the user selects objects in the listview
        /// </summary>
        private void OnDevicesListViewIndexChanged(object sender, EventArgs e)
        {
            if (sender is ListView lv) // just for type checks
            {
                List<ListViewItem> clearSelectedItems = new List<ListViewItem>();

                // Rows shown in the unsupported colour are deselected after the loop, not inside
                // it, because changing Selected while enumerating SelectedIndices would alter the
                // collection being read.
                foreach (int i in lv.SelectedIndices)
                {
                    ListViewItem lvi = lv.Items[i];
                    if (lvi.ForeColor == Constants.UnsupportedColor)
                    {
                        clearSelectedItems.Add(lvi);
                    }
                }

                foreach (ListViewItem item in clearSelectedItems)
                {
                    item.Selected = false;
                }

                // The selection lists are rebuilt after the unsupported rows are cleared, so those
                // rows never reach m_selectedLogicalDevices or m_selectedPhysicalDevices.
                UpdateSelectedDeviceLists();

                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// event handler when the user selects objects in the listview
        /// usually used when selecting all
        /// </summary>
        private void OnDevicesListViewVirtualItemsSelectionRangeChanged(object sender, ListViewVirtualItemsSelectionRangeChangedEventArgs e)
        {
            // Only a range being selected is filtered. Deselecting a range raises no
            // SelectedIndexChanged from here.
            if (e.IsSelected)
            {
                if (sender is ListView lv) // just for type checks
                {
                    List<ListViewItem> clearSelectedItems = new List<ListViewItem>();

                    // The range runs from StartIndex up to and including EndIndex.
                    for (int i = e.StartIndex; i <= e.EndIndex; i++)
                    {
                        ListViewItem lvi = lv.Items[i];
                        if (lvi.ForeColor == Constants.UnsupportedColor)
                        {
                            clearSelectedItems.Add(lvi);
                        }
                    }

                    foreach (ListViewItem item in clearSelectedItems)
                    {
                        item.Selected = false;
                    }

                    UpdateSelectedDeviceLists();

                    SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// event called when the user clicks on a list view header
        /// </summary>
        private void OnLvColumnHeaderClick(object sender, ColumnClickEventArgs e)
        {
            // The sort column and order are read from the listview that is visible and then copied
            // to both, so the two views stay in step. The event reports the values that were
            // applied.
            EXListView lv = (m_showAllComponents) ? m_lvAllComponents : m_lvCollapsed;
            ChangeColumnSorting(lv.SortColumn, lv.Order);

            ColumnHeaderClicked?.Invoke(this, new FirmwareColumnClickEventArgs(lv.SortColumn, lv.Order));
        }

        private void OnLvCollapsedDoubleClick(object sender, System.EventArgs e)
        {
            DoubleClickedItem?.Invoke(this, System.EventArgs.Empty);
        }

        #endregion

        #endregion

        #region Helpers

        /// <summary>
        /// helper function to fix the selection bug on swapping a control's visible layout
        /// </summary>
        private void UpdateListviewSelections()
        {
            // remove all selection callbacks to prevent inaccurate changes
            m_lvAllComponents.SelectedIndexChanged -= OnDevicesListViewIndexChanged;
            m_lvAllComponents.VirtualItemsSelectionRangeChanged -= OnDevicesListViewVirtualItemsSelectionRangeChanged;
            m_lvCollapsed.SelectedIndexChanged -= OnDevicesListViewIndexChanged;
            m_lvCollapsed.VirtualItemsSelectionRangeChanged -= OnDevicesListViewVirtualItemsSelectionRangeChanged;

            // clear all selections
            UnselectAll(m_lvAllComponents);
            UnselectAll(m_lvCollapsed);

            // Item.Tag must hold a boxed ulong, otherwise the unboxing cast throws. In the
            // collapsed listview the tag is matched against the logical selection list.
            for (int i = 0; i < m_lvCollapsed.Items.Count; i++)
            {
                ListViewItem item = m_lvCollapsed.Items[i];

                if (m_selectedLogicalDevices.Contains((ulong)item.Tag))
                {
                    item.Selected = true;
                }
            }

            for (int i = 0; i < m_lvAllComponents.Items.Count; i++)
            {
                ListViewItem item = m_lvAllComponents.Items[i];

                // Rows drawn in the unsupported colour are never reselected, even if their id is
                // still in the selection list.
                if (m_selectedPhysicalDevices.Contains((ulong)item.Tag) && item.ForeColor != Constants.UnsupportedColor)
                {
                    item.Selected = true;
                }
            }

            // re-apply all selection callbacks to prevent inaccurate changes
            m_lvAllComponents.SelectedIndexChanged += OnDevicesListViewIndexChanged;
            m_lvAllComponents.VirtualItemsSelectionRangeChanged += OnDevicesListViewVirtualItemsSelectionRangeChanged;
            m_lvCollapsed.SelectedIndexChanged += OnDevicesListViewIndexChanged;
            m_lvCollapsed.VirtualItemsSelectionRangeChanged += OnDevicesListViewVirtualItemsSelectionRangeChanged;
        }

        /// <summary>
        /// updates the two device lists of everything that is currently selected
        /// </summary>
        private void UpdateSelectedDeviceLists()
        {
            // Both lists are rebuilt from both listviews on every call, whichever one is visible.
            // The Contains checks keep each id only once, for example when several rows carry the
            // same tag.
            m_selectedLogicalDevices.Clear();
            foreach (int index in m_lvCollapsed.SelectedIndices)
            {
                ulong logicalDeviceId = (ulong)m_lvCollapsed.Items[index].Tag;

                if (!m_selectedLogicalDevices.Contains(logicalDeviceId))
                {
                    m_selectedLogicalDevices.Add(logicalDeviceId);
                }
            }

            m_selectedPhysicalDevices.Clear();
            foreach (int index in m_lvAllComponents.SelectedIndices)
            {
                ulong macAddr = (ulong)m_lvAllComponents.Items[index].Tag;

                if (!m_selectedPhysicalDevices.Contains(macAddr))
                {
                    m_selectedPhysicalDevices.Add(macAddr);
                }
            }
        }

        /// <summary>
        ///     clears the selection of the given listview
        /// </summary>
        /// <param name="lv">the listview to clear</param>
        private static void UnselectAll(ListView lv)
        {
            lv.SelectedIndices.Clear();
        }
        #endregion

        #region Windows Controls Collapse Override

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. It owns the image list that both
            // listviews draw from.
            if (disposing && (null != components))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Initialize Windows controls

        /// <summary>
        /// REQUIRED METHOD FOR DESIGNER SUPPORT 
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceUploadControl));
            imageList1 = new System.Windows.Forms.ImageList(components);
            m_lvCollapsed = new EXListView();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            columnHeader3 = new System.Windows.Forms.ColumnHeader();
            columnHeader4 = new System.Windows.Forms.ColumnHeader();
            columnHeader5 = new System.Windows.Forms.ColumnHeader();
            columnHeader10 = new System.Windows.Forms.ColumnHeader();
            columnHeader6 = new System.Windows.Forms.ColumnHeader();
            columnHeader11 = new System.Windows.Forms.ColumnHeader();
            chComponentColl = new System.Windows.Forms.ColumnHeader();
            columnHeader7 = new System.Windows.Forms.ColumnHeader();
            columnHeader8 = new System.Windows.Forms.ColumnHeader();
            columnHeader9 = new System.Windows.Forms.ColumnHeader();
            m_lvAllComponents = new EXListView();
            chDevicename = new System.Windows.Forms.ColumnHeader();
            chHostname = new System.Windows.Forms.ColumnHeader();
            chSerialnumber = new System.Windows.Forms.ColumnHeader();
            chInventorycode = new System.Windows.Forms.ColumnHeader();
            chRole = new System.Windows.Forms.ColumnHeader();
            chIPAddress = new System.Windows.Forms.ColumnHeader();
            chPort = new System.Windows.Forms.ColumnHeader();
            chMACaddress = new System.Windows.Forms.ColumnHeader();
            chComponent = new System.Windows.Forms.ColumnHeader();
            chVersion = new System.Windows.Forms.ColumnHeader();
            chUploadstate = new System.Windows.Forms.ColumnHeader();
            chProgress = new System.Windows.Forms.ColumnHeader();
            SuspendLayout();
            // 
            // imageList1
            // 
            imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            imageList1.Images.SetKeyName(0, "up");
            imageList1.Images.SetKeyName(1, "down");
            // 
            // m_lvCollapsed
            // 
            m_lvCollapsed.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1,
            columnHeader2,
            columnHeader3,
            columnHeader4,
            columnHeader5,
            columnHeader10,
            columnHeader6,
            columnHeader11,
            chComponentColl,
            columnHeader7,
            columnHeader8,
            columnHeader9});
            resources.ApplyResources(m_lvCollapsed, "m_lvCollapsed");
            m_lvCollapsed.FullRowSelect = true;
            m_lvCollapsed.GridLines = true;
            m_lvCollapsed.HideSelection = false;
            m_lvCollapsed.Name = "m_lvCollapsed";
            m_lvCollapsed.Order = System.Windows.Forms.SortOrder.Ascending;
            m_lvCollapsed.OwnerDraw = true;
            m_lvCollapsed.SmallImageList = imageList1;
            m_lvCollapsed.SortColumn = 0;
            m_lvCollapsed.Sorting = System.Windows.Forms.SortOrder.Ascending;
            m_lvCollapsed.UseCompatibleStateImageBehavior = false;
            m_lvCollapsed.View = System.Windows.Forms.View.Details;
            m_lvCollapsed.VirtualMode = true;
            m_lvCollapsed.ColumnClick += OnLvColumnHeaderClick;
            m_lvCollapsed.DoubleClick += OnLvCollapsedDoubleClick;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(columnHeader5, "columnHeader5");
            // 
            // columnHeader10
            // 
            resources.ApplyResources(columnHeader10, "columnHeader10");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(columnHeader6, "columnHeader6");
            // 
            // columnHeader11
            // 
            resources.ApplyResources(columnHeader11, "columnHeader11");
            // 
            // chComponentColl
            // 
            resources.ApplyResources(chComponentColl, "chComponentColl");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(columnHeader7, "columnHeader7");
            // 
            // columnHeader8
            // 
            resources.ApplyResources(columnHeader8, "columnHeader8");
            // 
            // columnHeader9
            // 
            resources.ApplyResources(columnHeader9, "columnHeader9");
            // 
            // m_lvAllComponents
            // 
            m_lvAllComponents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            chDevicename,
            chHostname,
            chSerialnumber,
            chInventorycode,
            chRole,
            chIPAddress,
            chPort,
            chMACaddress,
            chComponent,
            chVersion,
            chUploadstate,
            chProgress});
            resources.ApplyResources(m_lvAllComponents, "m_lvAllComponents");
            m_lvAllComponents.FullRowSelect = true;
            m_lvAllComponents.GridLines = true;
            m_lvAllComponents.HideSelection = false;
            m_lvAllComponents.Name = "m_lvAllComponents";
            m_lvAllComponents.Order = System.Windows.Forms.SortOrder.Ascending;
            m_lvAllComponents.OwnerDraw = true;
            m_lvAllComponents.SmallImageList = imageList1;
            m_lvAllComponents.SortColumn = 0;
            m_lvAllComponents.Sorting = System.Windows.Forms.SortOrder.Ascending;
            m_lvAllComponents.UseCompatibleStateImageBehavior = false;
            m_lvAllComponents.View = System.Windows.Forms.View.Details;
            m_lvAllComponents.VirtualMode = true;
            m_lvAllComponents.ColumnClick += OnLvColumnHeaderClick;
            // 
            // chDevicename
            // 
            resources.ApplyResources(chDevicename, "chDevicename");
            // 
            // chHostname
            // 
            resources.ApplyResources(chHostname, "chHostname");
            // 
            // chSerialnumber
            // 
            resources.ApplyResources(chSerialnumber, "chSerialnumber");
            // 
            // chInventorycode
            // 
            resources.ApplyResources(chInventorycode, "chInventorycode");
            // 
            // chRole
            // 
            resources.ApplyResources(chRole, "chRole");
            // 
            // chIPAddress
            // 
            resources.ApplyResources(chIPAddress, "chIPAddress");
            // 
            // chPort
            // 
            resources.ApplyResources(chPort, "chPort");
            // 
            // chMACaddress
            // 
            resources.ApplyResources(chMACaddress, "chMACaddress");
            // 
            // chComponent
            // 
            resources.ApplyResources(chComponent, "chComponent");
            // 
            // chVersion
            // 
            resources.ApplyResources(chVersion, "chVersion");
            // 
            // chUploadstate
            // 
            resources.ApplyResources(chUploadstate, "chUploadstate");
            // 
            // chProgress
            // 
            resources.ApplyResources(chProgress, "chProgress");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_lvCollapsed);
            Controls.Add(m_lvAllComponents);
            DoubleBuffered = true;
            Name = "DeviceUploadControl";
            ResumeLayout(false);

        }
        private System.Windows.Forms.ColumnHeader chDevicename;
        private System.Windows.Forms.ColumnHeader chHostname;
        private System.Windows.Forms.ColumnHeader chSerialnumber;
        private System.Windows.Forms.ColumnHeader chInventorycode;
        private System.Windows.Forms.ColumnHeader chRole;
        private System.Windows.Forms.ColumnHeader chPort;
        private System.Windows.Forms.ColumnHeader chComponent;
        private System.Windows.Forms.ColumnHeader chVersion;
        private System.Windows.Forms.ColumnHeader chProgress;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ColumnHeader chUploadstate;
        private EXListView m_lvAllComponents;
        private EXListView m_lvCollapsed;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader chComponentColl;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private IContainer components;
        private System.Windows.Forms.ColumnHeader chIPAddress;
        private System.Windows.Forms.ColumnHeader chMACaddress;
        #endregion
    }
}

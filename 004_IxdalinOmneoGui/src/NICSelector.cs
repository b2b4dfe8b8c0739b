using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Ixdalin.Omneo.Helpers;
using System.Collections.Generic;

namespace Ixdalin.Omneo.Gui
{
    /// <summary>
    /// User interface for network interface selection.
    /// </summary>
    internal sealed partial class NICSelectionDialog : Form
    {
        /// <summary>
        /// Initializes a new dialog.
        /// </summary>
        public NICSelectionDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new dialog.
        /// </summary>
        /// <param name="title">Dialog title.</param>
        /// <param name="userHint">Description for what the selected NIC is for.</param>
        /// <param name="ipv4Adapters">The list of NIC data for the dialog.</param>
        /// <param name="ipv6Adapters">The list of NIC data for the dialog.</param>
        public NICSelectionDialog(string title, string userHint, Dictionary<int, InterfaceData> ipv4Adapters, Dictionary<int, InterfaceData> ipv6Adapters)
        {
            // A null or empty dictionary both count as having no adapters for that IP version.
            bool hasIPv4    = ((null != ipv4Adapters) && (0 < ipv4Adapters.Count));
            bool hasIPv6    = ((null != ipv6Adapters) && (0 < ipv6Adapters.Count));
            m_ipv4Data      = ipv4Adapters;
            m_ipv6Data      = ipv6Adapters;

            InitializeComponent();

            // Layout stays suspended while controls are moved and the form is resized below, and
            // resumes once at the end.
            SuspendLayout();
            Text = title;

            // Setup the protocol version radio buttons.
            if (hasIPv4)
            {
                // rbIPv4 is already checked by the designer, so this may not raise CheckedChanged.
                // The explicit SetSelectedNICList call below makes sure the combo box is bound
                // either way.
                rbIPv4.Checked = true;
                rbIPv6.Checked = false;
            }
            else
            {
                // IPv6 is chosen whenever IPv4 has no adapters, even if IPv6 has none either.
                rbIPv6.Checked = true;
                rbIPv4.Checked = false;
            }
            SetSelectedNICList();

            // Layout adjustments for ipv version and user hint visibility.
            Point previousHintPos  = lblUserHint.Location;
            Point previousLabelPos = lblNIC.Location;
            // Taken before any control moves, because the hint adjustments shift rbIPv4 but never
            // btnOK. For example, btnOK at Y=120 and rbIPv4 at Y=95 give 25 pixels to remove if
            // the radio buttons are hidden.
            int ipv4RadioOffset = (btnOK.Location.Y - rbIPv4.Location.Y);
            if (string.IsNullOrEmpty(userHint))
            {
                // Without a hint, the gap between the hint's top and the NIC label's top is
                // removed. For example, hint at Y=12 and label at Y=40 move everything up 28
                // pixels and shrink the form by 28.
                lblUserHint.Visible = false;
                // When the hint is empty, adjust the controls.
                int heightDifference = (previousLabelPos.Y - previousHintPos.Y);
                lblNIC.Location      = new Point(previousLabelPos.X, previousLabelPos.Y - heightDifference);
                cbAdapter.Location   = new Point(cbAdapter.Location.X, cbAdapter.Location.Y - heightDifference);
                rbIPv4.Location      = new Point(rbIPv4.Location.X,    rbIPv4.Location.Y - heightDifference);
                rbIPv6.Location      = new Point(rbIPv6.Location.X,    rbIPv6.Location.Y - heightDifference);
                Size = new Size(Size.Width, Size.Height - heightDifference);
            }
            else
            {
                // If text is defined for a hint, then adjust controls according to text size.
                Size hintSize = lblUserHint.Size;
                // The designer fixes the hint width at 504 through its minimum and maximum size,
                // so longer text can only change the height. The size is read before and after
                // assigning the text. For example, 13 growing to 39 pushes the controls below down
                // by 26 pixels.
                lblUserHint.Text = userHint;
                int heightDifference = (lblUserHint.Size.Height - hintSize.Height);
                if (heightDifference != 0) // The hint text size should be different.
                {
                    lblNIC.Location    = new Point(previousLabelPos.X, previousLabelPos.Y + heightDifference);
                    cbAdapter.Location = new Point(cbAdapter.Location.X, cbAdapter.Location.Y + heightDifference);
                    rbIPv4.Location    = new Point(rbIPv4.Location.X, rbIPv4.Location.Y + heightDifference);
                    rbIPv6.Location    = new Point(rbIPv6.Location.X, rbIPv6.Location.Y + heightDifference);
                    Size = new Size(Size.Width, Size.Height + heightDifference);
                }
            }

            // Hide the radio buttons if we're not listing one of them, and move the button up.
            if (!(hasIPv4 && hasIPv6))
            {
                // The version choice is shown only when both lists have adapters. Otherwise there
                // is nothing to switch to.
                rbIPv4.Visible = false;
                rbIPv6.Visible = false;
                Size = new Size(Size.Width, Size.Height - ipv4RadioOffset);
            }

            ResumeLayout(true);
        }

        /// <summary>
        /// Gets or sets the index of the selected adapter.
        /// </summary>
        public int? SelectedIndex
        {
            get
            {
                // This is the InterfaceIndex of the bound InterfaceData (ValueMember), not the row
                // position in the combo box.
                return (int?)cbAdapter.SelectedValue;
            }
            set
            {
                // If the value is not in the current list, the combo box has no selection
                // afterwards. The first entry is then used instead.
                if (value.HasValue) { cbAdapter.SelectedValue = value; } else { cbAdapter.SelectedIndex = -1; }

                // Default to the first item.
                if (cbAdapter.SelectedIndex < 0)
                {
                    cbAdapter.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Gets or sets a boolean if the user opted for an IPv6 NIC.
        /// If true, the <see cref="SelectedIndex"/> refers to an IPv6 NIC.
        /// </summary>
        public bool UseIPv6
        {
            get
            {
                return rbIPv6.Checked;
            }
            set
            {
                rbIPv4.Checked = !value;
                rbIPv6.Checked = value;
                // Rebinding resets the selection to the first entry, so SelectedIndex must be set
                // after UseIPv6.
                SetSelectedNICList();
            }
        }

        /// <summary>
        /// Handles an IP version checked/unchecked event.
        /// </summary>
        /// <param name="sender">Caller.</param>
        /// <param name="e">Event args.</param>
        private void OnIPVersionChanged(object sender, EventArgs e)
        {
            SetSelectedNICList();
        }

        /// <summary>
        /// Sets the DataSource for the adapter list according to selected IP version.
        /// </summary>
        private void SetSelectedNICList()
        {
            // The list is rebuilt from the dictionary values on every protocol switch. The order
            // follows the dictionary enumeration.
            cbAdapter.DataSource = (rbIPv4.Checked) ? new List<InterfaceData>(m_ipv4Data.Values) : new List<InterfaceData>(m_ipv6Data.Values);
            // Any previous selection is lost here, which is why callers restore SelectedIndex
            // afterwards.
            cbAdapter.SelectedIndex = 0;
        }

        /// <summary>
        /// IPv4 network interface data.
        /// </summary>
        private readonly Dictionary<int, InterfaceData> m_ipv4Data;

        /// <summary>
        /// IPv6 network interface data.
        /// </summary>
        private readonly Dictionary<int, InterfaceData> m_ipv6Data;
    }

    /// <summary>
    /// Network interface data structure.
    /// </summary>
    internal sealed class InterfaceData
    {
        /// <summary>
        /// Initializes a new interface data structure.
        /// </summary>
        /// <param name="index">Interface index.</param>
        /// <param name="name">Interface name.</param>
        /// <param name="dnsSuffix">Interface DNS suffix.</param>
        public InterfaceData(int index, string name, string dnsSuffix)
        {
            // Immutable row for the combo box. InterfaceName is the DisplayMember and
            // InterfaceIndex is the ValueMember.
            m_interfaceIndex = index;
            m_interfaceName  = name;
            m_dnsSuffix      = dnsSuffix;
        }

        /// <summary>
        /// Gets the network interface index.
        /// </summary>
        public int InterfaceIndex
        {
            get { return m_interfaceIndex; }
        }

        /// <summary>
        /// Gets the network interface name.
        /// </summary>
        public string InterfaceName
        {
            get { return m_interfaceName; }
        }

        /// <summary>
        /// Gets the network interface DNS suffix.
        /// </summary>
        public string DNSSuffix
        {
            get { return m_dnsSuffix; }
        }

        /// <summary>
        /// Network interface index.
        /// </summary>
        private readonly int m_interfaceIndex;

        /// <summary>
        /// Network interface name.
        /// </summary>
        private readonly string m_interfaceName;

        /// <summary>
        /// Network interface DNS suffix.
        /// </summary>
        private readonly string m_dnsSuffix;
    }

    /// <summary>
    /// API for network interface selection.
    /// </summary>
    public static class NICSelector
    {
        /// <summary>
        /// Call to display the NIC selection dialog - moved to this class so form designer works properly.
        /// </summary>
        /// <param name="title">Title of the dialog.</param>
        /// <param name="userHint">Description for what this NIC selection is for.</param>
        /// <param name="listIPv4">Indicates if IPv4 NICs should be listed.</param>
        /// <param name="listIPv6">Indicates if IPv6 NICs should be listed.</param>
        /// <param name="selectedIndex">Selected NIC index.</param>
        /// <param name="selectedIndexName">NIC name for the selected index.</param>
        /// <param name="dnsSuffix">DNS suffix for the selected index.</param>
        /// <param name="isIPv6NIC">If true, the selected NIC uses IPv6 protocol.</param>
        /// <param name="unicastAddresses">Unicast IP address collection for the selected NIC.</param>
        public static void SelectNIC(string title, string userHint, bool listIPv4, bool listIPv6, ref int? selectedIndex, out string selectedIndexName, out string dnsSuffix, ref bool isIPv6NIC, out UnicastIPAddressInformationCollection unicastAddresses)
        {
            // With a null owner the dialog is shown on the calling thread without an owner window.
            SelectNIC(null, title, userHint, listIPv4, listIPv6, ref selectedIndex, out selectedIndexName, out dnsSuffix, ref isIPv6NIC, out unicastAddresses);
        }

        /// <summary>
        /// Call to display the NIC selection dialog - moved to this class so form designer works properly.
        /// </summary>
        /// <param name="owner">Owner of the form.</param>
        /// <param name="title">Title of the dialog.</param>
        /// <param name="userHint">Description for what this NIC selection is for.</param>
        /// <param name="listIPv4">Indicates if IPv4 NICs should be listed.</param>
        /// <param name="listIPv6">Indicates if IPv6 NICs should be listed.</param>
        /// <param name="selectedIndex">Selected NIC index.</param>
        /// <param name="selectedIndexName">NIC name for the selected index.</param>
        /// <param name="dnsSuffix">DNS suffix for the selected index.</param>
        /// <param name="isIPv6NIC">If true, the selected NIC uses IPv6 protocol.</param>
        /// <param name="unicastAddresses">Unicast IP address collection for the selected NIC.</param>
        public static void SelectNIC(Form owner, string title, string userHint, bool listIPv4, bool listIPv6, ref int? selectedIndex, out string selectedIndexName, out string dnsSuffix, ref bool isIPv6NIC, out UnicastIPAddressInformationCollection unicastAddresses)
        {
            // The out values start as null, so every path returns them assigned. They change only
            // when an adapter is actually chosen.
            selectedIndexName = null;
            dnsSuffix         = null;
            unicastAddresses  = null;

            #region NIC list
            // A list exists only for a requested IP version.
            Dictionary<int, InterfaceData> ipv4List = (listIPv4 ? new Dictionary<int,InterfaceData>() : null);
            Dictionary<int, InterfaceData> ipv6List = (listIPv6 ? new Dictionary<int,InterfaceData>() : null);

            // Get up and running NICs.
            Dictionary<int, NetworkInterface> ipv4availableNICs = new Dictionary<int, NetworkInterface>();
            Dictionary<int, NetworkInterface> ipv6availableNICs = new Dictionary<int, NetworkInterface>();
            // Only interfaces that are up and are not loopback are considered.
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Use only up and not loopback interfaces.
                if ((OperationalStatus.Up != nic.OperationalStatus) ||  (NetworkInterfaceType.Loopback == nic.NetworkInterfaceType))
                {
                    continue;
                }

                #region Fill IPv4 list
                if (listIPv4 && nic.Supports(NetworkInterfaceComponent.IPv4))
                {
                    IPInterfaceProperties  ipProperties = nic.GetIPProperties();
                    IPv4InterfaceProperties prop = ipProperties.GetIPv4Properties();

                    // Search for IPv4 capable interfaces.
                    UnicastIPAddressInformationCollection unipTest = nic.GetIPProperties().UnicastAddresses;
                    if (null != unipTest)
                    {
                        bool hasIPv4 = false;
                        foreach (UnicastIPAddressInformation unip in unipTest)
                        {
                            // Supporting the IPv4 component is not enough. The interface must also
                            // have at least one IPv4 unicast address. The IPv6 block applies the
                            // same rule with IPv6 addresses.
                            if (unip.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                hasIPv4 = true;
                                break;
                            }
                        }

                        // IPv4 NIC is found - add it to the list.
                        if (hasIPv4)
                        {
                            // The entry is keyed by the protocol-specific interface index. The
                            // name shows the description followed by that index, for example "LAN
                            // (12)".
                            ipv4List?.Add(prop.Index, new InterfaceData(prop.Index, string.Format(CultureInfo.InvariantCulture, "{0} ({1})", nic.Description, prop.Index), ipProperties.DnsSuffix));
                            // The NetworkInterface object is kept so its addresses can be read
                            // again after the choice is made.
                            ipv4availableNICs.Add(prop.Index, nic);
                        }
                    }
                }
                #endregion

                #region Fill IPv6 list
                if (listIPv6 && nic.Supports(NetworkInterfaceComponent.IPv6))
                {
                    IPInterfaceProperties  ipProperties = nic.GetIPProperties();
                    IPv6InterfaceProperties prop = ipProperties.GetIPv6Properties();

                    // Search for IPv6 capable interfaces.
                    UnicastIPAddressInformationCollection unipTest = nic.GetIPProperties().UnicastAddresses;
                    if (null != unipTest)
                    {
                        bool hasIPv6 = false;
                        foreach (UnicastIPAddressInformation unip in unipTest)
                        {
                            if (unip.Address.AddressFamily == AddressFamily.InterNetworkV6)
                            {
                                hasIPv6 = true;
                                break;
                            }
                        }

                        // IPv6 NIC is found - add it to the list.
                        if (hasIPv6)
                        {
                            ipv6List?.Add(prop.Index, new InterfaceData(prop.Index, string.Format(CultureInfo.InvariantCulture, "{0} ({1})", nic.Description, prop.Index), ipProperties.DnsSuffix));
                            ipv6availableNICs.Add(prop.Index, nic);
                        }
                    }
                }
                #endregion
            }
            #endregion

            #region NIC selection
            // The dialog appears only when some requested version has more than one adapter. When
            // each list has at most one, the choice is made without asking.
            if ((listIPv4 && (1 < ipv4List.Count)) || (listIPv6 && (1 < ipv6List.Count)))
            {
                using (NICSelectionDialog dialog = new NICSelectionDialog(title, userHint, ipv4List, ipv6List))
                {
                    // Set the form with the current selection.
                    dialog.UseIPv6      = (isIPv6NIC && listIPv6 && (0 < ipv6List.Count)) || !(listIPv4 && (0 < ipv4List.Count));
                    // This must follow UseIPv6, because switching the protocol rebinds the list
                    // and resets the selection.
                    dialog.SelectedIndex = selectedIndex;

                    // Display the dialog, wait for user input.
                    DialogResult result = DialogResult.None;
                    // When the owner belongs to another thread, the dialog is posted to that
                    // thread and this thread blocks until it closes. On the direct path, the event
                    // is already set, so WaitOne returns at once.
                    using (System.Threading.AutoResetEvent semaphore = new System.Threading.AutoResetEvent(false))
                    {
                        if ((null != owner) && owner.InvokeRequired)
                        {
                            owner.BeginInvoke(new MethodInvoker(delegate {
                                result = dialog.ShowDialog(owner);
                                semaphore.Set();
                            }));
                        }
                        else
                        {
                            result = dialog.ShowDialog(owner);
                            semaphore.Set();
                        }

                        semaphore.WaitOne();
                    }

                    // Return the selection of adapter if user did not cancel.
                    if (DialogResult.OK == result)
                    {
                        // This is reached only on OK. On cancel, the ref arguments keep the
                        // caller's values and the out values stay null.
                        selectedIndex = dialog.SelectedIndex;
                        if (selectedIndex.HasValue)
                        {
                            // The IPv4 list is used when IPv4 was requested and the user did not
                            // pick IPv6. Otherwise the IPv6 list is used.
                            if (listIPv4 && !dialog.UseIPv6)
                            {
                                dnsSuffix         = ipv4List[selectedIndex.Value].DNSSuffix;
                                selectedIndexName = ipv4List[selectedIndex.Value].InterfaceName;
                            }
                            else if (listIPv6)
                            {
                                dnsSuffix         = ipv6List[selectedIndex.Value].DNSSuffix;
                                selectedIndexName = ipv6List[selectedIndex.Value].InterfaceName;
                            }

                            isIPv6NIC = dialog.UseIPv6;
                            // Addresses are read again now, so they reflect the interface state at
                            // selection time rather than at enumeration.
                            unicastAddresses = (isIPv6NIC) ? ipv6availableNICs[selectedIndex.Value].GetIPProperties().UnicastAddresses : ipv4availableNICs[selectedIndex.Value].GetIPProperties().UnicastAddresses;
                        }
                    }
                }
            }
            else if (listIPv4 && (0 < ipv4List.Count))
            {
                // At this point the IPv4 list holds exactly one adapter, so the loop yields its
                // key. IPv4 wins when both versions have a single adapter.
                foreach (int index in ipv4List.Keys) { selectedIndex = index; }
                dnsSuffix              = ipv4List[selectedIndex.Value].DNSSuffix;
                selectedIndexName      = ipv4List[selectedIndex.Value].InterfaceName;
                isIPv6NIC              = false;
                unicastAddresses       = ipv4availableNICs[selectedIndex.Value].GetIPProperties().UnicastAddresses;
            }
            else if (listIPv6 && (0 < ipv6List.Count))
            {
                // At this point the IPv6 list holds exactly one adapter.
                foreach (int index in ipv6List.Keys) { selectedIndex = index; }
                dnsSuffix              = ipv6List[selectedIndex.Value].DNSSuffix;
                selectedIndexName      = ipv6List[selectedIndex.Value].InterfaceName;
                isIPv6NIC              = true;
                unicastAddresses       = ipv6availableNICs[selectedIndex.Value].GetIPProperties().UnicastAddresses;
            }
            else
            {
                // With no usable adapter, the index becomes 0 with this fixed name, and the DNS
                // suffix and addresses stay null.
                selectedIndexName = "No available network interfaces";
                selectedIndex     = 0;
            }

            ipv4availableNICs.Clear();
            ipv6availableNICs.Clear();
            #endregion
        }
    }
}

/*
 * Edits upload options and pre-shared key identities in a modal dialog. Its public properties read
 * and write the controls directly, so a caller sets them before ShowDialog and reads them back
 * after OK. Accepting with OK is refused while the image folder names a directory that does not
 * exist. The Manage keys button opens ManageSecurityKeysForm on a copy of the identity list. When
 * that form returns OK, its deleted, added and changed entries are applied to the PSK store of the
 * OcfHostInterface in that order, and the identity list is rebuilt from the outcome. Store
 * failures are logged as warnings and do not stop the remaining entries.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using Ixdalin.Dalrenex.Cryptography;
using Ixdalin.Omneo.FirmwareUploadTool.UI.Properties;
using Ixdalin.Omneo.Gui;

using Oca.HostInterface.Interfaces;

namespace Ixdalin.Dalrenex.FirmwareUploadTool.UI.Dialogs
{
    public class OptionsWindow : Form
    {
        /// <summary>
        /// The PSK store that OnButtonManageKeysClick reads and changes.
        /// </summary>
        private readonly OcfHostInterface m_ocfHostInterface;
        /// <summary>
        /// A changed password for this identity is stored under m_defaultIdentityInternal instead
        /// of under this name.
        /// </summary>
        private readonly string m_defaultIdentityExternal;
        private readonly string m_defaultIdentityInternal;

        public string ImageFolder
        {
            get { return m_tbImageFolder.Text; }
            set { m_tbImageFolder.Text = value; }
        }

        public bool IncludeImageSubDirs
        {
            get { return m_cbImageSubFolders.Checked; }
            set { m_cbImageSubFolders.Checked = value; }
        }

        /// <summary>
        /// NumericUpDown rejects values outside its range with ArgumentOutOfRangeException.
        /// InitializeComponent sets that range to 1 through 65536, with 20 as the starting value.
        /// </summary>
        public int MaxConcurrentUploads
        {
            get { return (int)m_numMaxUploads.Value; }
            set { m_numMaxUploads.Value = value; }
        }

        /// <summary>
        /// The setter changes only TabStop directly. Enabled of the key button and the identity box
        /// follows through OnSecureConnectionCheckedChanged, which runs only when Checked actually
        /// changes.
        /// </summary>
        public bool UseSecureConnection
        {
            get { return m_cbUseSecureConnection.Checked; }
            set
            {
                m_cbUseSecureConnection.Checked = value;
                m_btnManageKeys.TabStop = value;
                m_cbSelectedIdentity.TabStop = value;
            }
        }

        /// <summary>
        /// The getter returns a snapshot of the combo box items as strings. The setter replaces all
        /// items, treats null as an empty list and selects the first item when there is one, so any
        /// earlier selection is lost.
        /// </summary>
        public ReadOnlyCollection<string> Identities
        {
            get
            {
                List<string> itemList = new List<string>();

                foreach (var listItem in m_cbSelectedIdentity.Items)
                {
                    itemList.Add(listItem.ToString());
                }

                return new ReadOnlyCollection<string>(itemList);
            }
            set
            {
                m_cbSelectedIdentity.Items.Clear();

                if (value != null)
                {
                    foreach (string listItem in value)
                    {
                        m_cbSelectedIdentity.Items.Add(listItem);
                    }
                }

                if (m_cbSelectedIdentity.Items.Count > 0)
                {
                    m_cbSelectedIdentity.SelectedIndex = 0;
                }
            }
        }

        public string SelectedIdentity
        {
            // With no selected item this returns null. Identities and the setter below select the first one
            // whenever the list is not empty.
            get { return m_cbSelectedIdentity.SelectedItem?.ToString(); }
            // A value not in the list falls back to the first item. With an empty list the
            // selection stays as it is.
            set
            {
                if (m_cbSelectedIdentity.Items.Contains(value))
                {
                    m_cbSelectedIdentity.SelectedItem = value;
                }
                else if (m_cbSelectedIdentity.Items.Count > 0)
                {
                    m_cbSelectedIdentity.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// The two default identities are stored as given; only ocfHostInterface is checked for
        /// null.
        /// </summary>
        public OptionsWindow(OcfHostInterface ocfHostInterface, string defaultIdentityExternal, string defaultIdentityInternal)
        {
            InitializeComponent();

            m_ocfHostInterface = ocfHostInterface ?? throw new ArgumentNullException("ocfHostInterface");

            m_defaultIdentityExternal = defaultIdentityExternal;
            m_defaultIdentityInternal = defaultIdentityInternal;
        }

        /// <summary>
        /// Opens the folder browser at the current folder when one is set. Cancelling the browser
        /// leaves the text unchanged.
        /// </summary>
        private void OnChangeImageFolderClicked(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderDlg = new FolderBrowserDialog())
            {
                if (!string.IsNullOrEmpty(m_tbImageFolder.Text))
                {
                    folderDlg.SelectedPath = m_tbImageFolder.Text;
                }

                if (DialogResult.OK == folderDlg.ShowDialog())
                {
                    m_tbImageFolder.Text = folderDlg.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Key management and identity choice are usable, and reachable by Tab, only while a secure
        /// connection is chosen.
        /// </summary>
        private void OnSecureConnectionCheckedChanged(object sender, EventArgs e)
        {
            m_btnManageKeys.Enabled = m_cbUseSecureConnection.Checked;
            m_btnManageKeys.TabStop = m_cbUseSecureConnection.Checked;
            m_cbSelectedIdentity.Enabled = m_cbUseSecureConnection.Checked;
            m_cbSelectedIdentity.TabStop = m_cbUseSecureConnection.Checked;
        }

        /// <summary>
        /// Only an OK close is checked, so Cancel or Escape always closes. An empty folder is
        /// accepted. A folder that does not exist shows a warning and cancels the close, leaving
        /// the dialog open for correction.
        /// </summary>
        private void OptionsWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(m_tbImageFolder.Text))
                {
                    if (!Directory.Exists(m_tbImageFolder.Text))
                    {
                        ShowWarning(Resources.DirectoryNotExists, m_tbImageFolder.Text);
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Works on identityList, a copy of the current identities, and writes it back to
        /// Identities only after all store changes, which also reselects the first identity.
        /// Deletions come before additions, and additions before changes, because an addition for
        /// an identity that is still stored is handed on to ChangedKeys.
        /// </summary>
        private void OnButtonManageKeysClick(object sender, EventArgs e)
        {
            var identityList = new List<string>(Identities);

            using (var form = new ManageSecurityKeysForm(new ReadOnlyCollection<string>(identityList)))
            {
                if (DialogResult.OK == form.ShowDialog())
                {
                    // Collection changes shall only be persisted when the OK button is pressed

                    foreach (string deletedIdentity in form.DeletedKeys)
                    {
                        // A deleted identity leaves the list only when its stored PSK is removed;
                        // a failed removal keeps it listed. If no PSK is stored, it leaves the
                        // list at once.
                        byte[] pskFromStore = m_ocfHostInterface.GetPsk(deletedIdentity);
                        if (pskFromStore != null)
                        {
                            if (m_ocfHostInterface.RemovePsk(deletedIdentity, m_ocfHostInterface.GetPsk(deletedIdentity)))
                            {
                                identityList.Remove(deletedIdentity);
                            }
                            else
                            {
                                OcfHostInterface.LogWarning("Failed to remove PSK for identity {0}", deletedIdentity);
                            }
                        }
                        else
                        {
                            identityList.Remove(deletedIdentity);
                        }
                    }

                    foreach (KeyValuePair<string, string> addedIdentity in form.AddedKeys)
                    {
                        // The PSK is derived from the entered password at the store's maximum
                        // length. The same derivation is used for changed keys below.
                        byte[] derivedPsk = CryptoUtilities.DerivePskFromPassword(addedIdentity.Value, OcfHostInterface.MaximumPskLength);

                        // An identity that is already listed is first cleared from the store and
                        // from the list, so the steps below add it back only once.
                        if (identityList.Contains(addedIdentity.Key))
                        {
                            byte[] pskFromStore = m_ocfHostInterface.GetPsk(addedIdentity.Key);
                            if (pskFromStore != null)
                            {
                                if (!m_ocfHostInterface.RemovePsk(addedIdentity.Key, m_ocfHostInterface.GetPsk(addedIdentity.Key)))
                                {
                                    OcfHostInterface.LogWarning("Failed to remove PSK for identity {0}", addedIdentity.Key);
                                }
                            }

                            identityList.Remove(addedIdentity.Key);
                        }

                        // Read again because the removal above may have failed, or the identity
                        // may be stored without being listed. With no stored PSK, the new one is
                        // added and listed only if AddPsk succeeds. Otherwise the password is
                        // queued in ChangedKeys so the loop below replaces the stored PSK, and the
                        // identity is listed.
                        byte[] pskFromProvider = m_ocfHostInterface.GetPsk(addedIdentity.Key);
                        if (pskFromProvider == null)
                        {
                            if (!m_ocfHostInterface.AddPsk(addedIdentity.Key, derivedPsk))
                            {
                                OcfHostInterface.LogWarning("Failed to add PSK for identity {0}", addedIdentity.Key);
                            }
                            else
                            {
                                identityList.Add(addedIdentity.Key);
                            }
                        }
                        else
                        {
                            form.ChangedKeys.Add(addedIdentity.Key, addedIdentity.Value);
                            identityList.Add(addedIdentity.Key);
                        }
                    }

                    // Each change removes the stored PSK when there is one and adds a newly
                    // derived one. A missing stored PSK is logged, but the add still runs. Changes
                    // do not alter the identity list.
                    foreach (KeyValuePair<string, string> changedIdentity in form.ChangedKeys)
                    {
                        // Check whether the external default identity changed
                        if (changedIdentity.Key.Equals(m_defaultIdentityExternal, StringComparison.Ordinal))
                        {
                            // For the external default identity, the PSK is held under the
                            // internal identity. A new password for m_defaultIdentityExternal
                            // replaces the key stored under m_defaultIdentityInternal and leaves
                            // any key under the external name untouched.
                            byte[] internalPsk = m_ocfHostInterface.GetPsk(m_defaultIdentityInternal);
                            if (internalPsk != null)
                            {
                                if (!m_ocfHostInterface.RemovePsk(m_defaultIdentityInternal, internalPsk))
                                {
                                    OcfHostInterface.LogWarning("Failed to remove PSK for identity {0}", m_defaultIdentityInternal);
                                }
                            }
                            else
                            {
                                OcfHostInterface.LogWarning("Failed to get PSK for identity {0} ({1})", m_defaultIdentityExternal, m_defaultIdentityInternal);
                            }

                            byte[] derivedPsk = CryptoUtilities.DerivePskFromPassword(changedIdentity.Value, OcfHostInterface.MaximumPskLength);

                            if (!m_ocfHostInterface.AddPsk(m_defaultIdentityInternal, derivedPsk))
                            {
                                OcfHostInterface.LogWarning("Failed to add PSK for identity {0} ({1})", m_defaultIdentityExternal, m_defaultIdentityInternal);
                            }
                        }
                        else
                        {
                            byte[] storedPsk = m_ocfHostInterface.GetPsk(changedIdentity.Key);
                            if (storedPsk != null)
                            {
                                if (!m_ocfHostInterface.RemovePsk(changedIdentity.Key, storedPsk))
                                {
                                    OcfHostInterface.LogWarning("Failed to remove PSK for identity {0}", changedIdentity.Key);
                                }
                            }
                            else
                            {
                                OcfHostInterface.LogWarning("Failed to get PSK for identity {0}", changedIdentity.Key);
                            }

                            byte[] derivedPsk = CryptoUtilities.DerivePskFromPassword(changedIdentity.Value, OcfHostInterface.MaximumPskLength);

                            if (!m_ocfHostInterface.AddPsk(changedIdentity.Key, derivedPsk))
                            {
                                OcfHostInterface.LogWarning("Failed to add PSK for identity {0}", changedIdentity.Key);
                            }
                        }
                    }
                    Identities = new ReadOnlyCollection<string>(identityList);
                }
            }
        }

        /// <summary>
        /// The message is a format string, filled with args for the current culture and shown with
        /// the window title as caption.
        /// </summary>
        private void ShowWarning(string message, params object[] args)
        {
            MessageBox.Show(string.Format(CultureInfo.CurrentCulture, message, args), this.Text, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, 0);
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
        private GroupBox gbFirmwareimages;
        private GroupBox gbUploading;
        private Button btnOk;
        private Button btnDummy;
        private CheckBox m_cbImageSubFolders;
        private Button m_btnImageFolder;
        private Label label2;
        private Ixdalin.Omneo.FirmwareUploadTool.UI.Controls.EXTextBox m_tbImageFolder;
        private CheckBox m_cbUseSecureConnection;
        private NumericUpDown m_numMaxUploads;
        private Label label3;
        private Label label4;
        private HelpProvider helpProvider1;
        private ComboBox m_cbSelectedIdentity;
        private Button m_btnManageKeys;

        /// <summary>
        /// Layout and texts come from the resource file. btnOk is the accept button with
        /// DialogResult OK, and btnDummy is the cancel button with DialogResult Cancel, so Escape
        /// closes without the folder check. The identity box is a drop-down list, so only listed
        /// identities can be chosen; it and the key button start with no tab stop.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsWindow));
            this.gbFirmwareimages = new System.Windows.Forms.GroupBox();
            this.m_cbImageSubFolders = new System.Windows.Forms.CheckBox();
            this.m_btnImageFolder = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.m_tbImageFolder = new Ixdalin.Omneo.FirmwareUploadTool.UI.Controls.EXTextBox();
            this.gbUploading = new System.Windows.Forms.GroupBox();
            this.m_btnManageKeys = new System.Windows.Forms.Button();
            this.m_cbSelectedIdentity = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_cbUseSecureConnection = new System.Windows.Forms.CheckBox();
            this.m_numMaxUploads = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnDummy = new System.Windows.Forms.Button();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.gbFirmwareimages.SuspendLayout();
            this.gbUploading.SuspendLayout();
            this.m_numMaxUploads.BeginInit();
            this.SuspendLayout();
            // 
            // gbFirmwareimages
            // 
            resources.ApplyResources(this.gbFirmwareimages, "gbFirmwareimages");
            this.gbFirmwareimages.Controls.Add(this.m_cbImageSubFolders);
            this.gbFirmwareimages.Controls.Add(this.m_btnImageFolder);
            this.gbFirmwareimages.Controls.Add(this.label2);
            this.gbFirmwareimages.Controls.Add(this.m_tbImageFolder);
            this.gbFirmwareimages.Name = "gbFirmwareimages";
            this.helpProvider1.SetShowHelp(this.gbFirmwareimages, ((bool)(resources.GetObject("gbFirmwareimages.ShowHelp"))));
            this.gbFirmwareimages.TabStop = false;
            // 
            // m_cbImageSubFolders
            // 
            resources.ApplyResources(this.m_cbImageSubFolders, "m_cbImageSubFolders");
            this.m_cbImageSubFolders.Name = "m_cbImageSubFolders";
            this.helpProvider1.SetShowHelp(this.m_cbImageSubFolders, ((bool)(resources.GetObject("m_cbImageSubFolders.ShowHelp"))));
            this.m_cbImageSubFolders.UseVisualStyleBackColor = true;
            // 
            // m_btnImageFolder
            // 
            resources.ApplyResources(this.m_btnImageFolder, "m_btnImageFolder");
            this.m_btnImageFolder.Name = "m_btnImageFolder";
            this.helpProvider1.SetShowHelp(this.m_btnImageFolder, ((bool)(resources.GetObject("m_btnImageFolder.ShowHelp"))));
            this.m_btnImageFolder.UseVisualStyleBackColor = true;
            this.m_btnImageFolder.Click += new System.EventHandler(this.OnChangeImageFolderClicked);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider1.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // m_tbImageFolder
            // 
            resources.ApplyResources(this.m_tbImageFolder, "m_tbImageFolder");
            this.m_tbImageFolder.Name = "m_tbImageFolder";
            this.m_tbImageFolder.NumericalOnly = false;
            this.helpProvider1.SetShowHelp(this.m_tbImageFolder, ((bool)(resources.GetObject("m_tbImageFolder.ShowHelp"))));
            // 
            // gbUploading
            // 
            resources.ApplyResources(this.gbUploading, "gbUploading");
            this.gbUploading.Controls.Add(this.m_btnManageKeys);
            this.gbUploading.Controls.Add(this.m_cbSelectedIdentity);
            this.gbUploading.Controls.Add(this.label4);
            this.gbUploading.Controls.Add(this.m_cbUseSecureConnection);
            this.gbUploading.Controls.Add(this.m_numMaxUploads);
            this.gbUploading.Controls.Add(this.label3);
            this.gbUploading.Name = "gbUploading";
            this.helpProvider1.SetShowHelp(this.gbUploading, ((bool)(resources.GetObject("gbUploading.ShowHelp"))));
            this.gbUploading.TabStop = false;
            // 
            // m_btnManageKeys
            // 
            resources.ApplyResources(this.m_btnManageKeys, "m_btnManageKeys");
            this.m_btnManageKeys.Name = "m_btnManageKeys";
            this.helpProvider1.SetShowHelp(this.m_btnManageKeys, ((bool)(resources.GetObject("m_btnManageKeys.ShowHelp"))));
            this.m_btnManageKeys.TabStop = false;
            this.m_btnManageKeys.UseVisualStyleBackColor = true;
            this.m_btnManageKeys.Click += new System.EventHandler(this.OnButtonManageKeysClick);
            // 
            // m_cbSelectedIdentity
            // 
            this.m_cbSelectedIdentity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.m_cbSelectedIdentity, "m_cbSelectedIdentity");
            this.m_cbSelectedIdentity.FormattingEnabled = true;
            this.m_cbSelectedIdentity.Name = "m_cbSelectedIdentity";
            this.helpProvider1.SetShowHelp(this.m_cbSelectedIdentity, ((bool)(resources.GetObject("m_cbSelectedIdentity.ShowHelp"))));
            this.m_cbSelectedIdentity.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider1.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // m_cbUseSecureConnection
            // 
            resources.ApplyResources(this.m_cbUseSecureConnection, "m_cbUseSecureConnection");
            this.m_cbUseSecureConnection.Name = "m_cbUseSecureConnection";
            this.helpProvider1.SetShowHelp(this.m_cbUseSecureConnection, ((bool)(resources.GetObject("m_cbUseSecureConnection.ShowHelp"))));
            this.m_cbUseSecureConnection.UseVisualStyleBackColor = true;
            this.m_cbUseSecureConnection.CheckedChanged += new System.EventHandler(this.OnSecureConnectionCheckedChanged);
            // 
            // m_numMaxUploads
            // 
            resources.ApplyResources(this.m_numMaxUploads, "m_numMaxUploads");
            this.m_numMaxUploads.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.m_numMaxUploads.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numMaxUploads.Name = "m_numMaxUploads";
            this.helpProvider1.SetShowHelp(this.m_numMaxUploads, ((bool)(resources.GetObject("m_numMaxUploads.ShowHelp"))));
            this.m_numMaxUploads.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider1.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.helpProvider1.SetShowHelp(this.btnOk, ((bool)(resources.GetObject("btnOk.ShowHelp"))));
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnDummy
            // 
            resources.ApplyResources(this.btnDummy, "btnDummy");
            this.btnDummy.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDummy.Name = "btnDummy";
            this.helpProvider1.SetShowHelp(this.btnDummy, ((bool)(resources.GetObject("btnDummy.ShowHelp"))));
            this.btnDummy.TabStop = false;
            this.btnDummy.UseVisualStyleBackColor = true;
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // OptionsWindow
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnDummy;
            this.Controls.Add(this.btnDummy);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gbUploading);
            this.Controls.Add(this.gbFirmwareimages);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsWindow";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OptionsWindow_FormClosing);
            this.gbFirmwareimages.ResumeLayout(false);
            this.gbFirmwareimages.PerformLayout();
            this.gbUploading.ResumeLayout(false);
            this.gbUploading.PerformLayout();
            this.m_numMaxUploads.EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

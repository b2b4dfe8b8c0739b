using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

using Ixdalin.Omneo.Gui.Properties;

namespace Ixdalin.Omneo.Gui
{
    /// <summary>
    /// Lists the Pre-Shared Key (PSK) identities and collects the keys added, changed and deleted.
    /// Nothing is stored here: the caller applies the three collections to its key store after OK.
    /// </summary>
    public partial class ManageSecurityKeysForm : Form
    {
        private readonly List<string> m_deletedKeys = new List<string>();

        /// <summary>
        /// The identities deleted from the list that were there when the form opened.
        /// </summary>
        public ReadOnlyCollection<string> DeletedKeys => m_deletedKeys.AsReadOnly();

        /// <summary>
        /// The identities added in this form, each with its passphrase.
        /// </summary>
        public Dictionary<string, string> AddedKeys { get; } = new Dictionary<string, string>();

        /// <summary>
        /// The identities given a new passphrase in this form, each with that passphrase.
        /// </summary>
        public Dictionary<string, string> ChangedKeys { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Constructor to be used by display designer.
        /// </summary>
        public ManageSecurityKeysForm()
        {
            InitializeComponent();
            Text = Resources.ManageSecurityKeys;
        }

        /// <summary>
        /// Constructor with the current PSK identities.
        /// </summary>
        /// <param name="identities">The identities the key store holds.</param>
        public ManageSecurityKeysForm(ReadOnlyCollection<string> identities)
            : this()
        {
            if (identities != null)
            {
                foreach (string identity in identities)
                {
                    m_lbIdentities.Items.Add(identity);
                }
            }

            EnableDisableButtons(null, EventArgs.Empty);
        }

        private ReadOnlyCollection<string> ListedIdentities()
        {
            var identities = new List<string>();
            foreach (object item in m_lbIdentities.Items)
            {
                identities.Add(item.ToString());
            }
            return identities.AsReadOnly();
        }

        private void EnableDisableButtons(object sender, EventArgs e)
        {
            m_btnEdit.Enabled = m_lbIdentities.SelectedItem != null;
            m_btnDelete.Enabled = m_lbIdentities.SelectedItem != null;
        }

        private void OnAddClicked(object sender, EventArgs e)
        {
            using (var form = new PSKEditForm(ListedIdentities()))
            {
                if (DialogResult.OK == form.ShowDialog(this))
                {
                    AddedKeys[form.Identity] = form.Passphrase;
                    m_lbIdentities.SelectedIndex = m_lbIdentities.Items.Add(form.Identity);
                }
            }
        }

        private void OnEditClicked(object sender, EventArgs e)
        {
            string identity = m_lbIdentities.SelectedItem?.ToString();
            if (identity == null)
            {
                return;
            }

            using (var form = new PSKEditForm(identity))
            {
                if (DialogResult.OK == form.ShowDialog(this))
                {
                    // A key added in this form is still only an addition.
                    if (AddedKeys.ContainsKey(identity))
                    {
                        AddedKeys[identity] = form.Passphrase;
                    }
                    else
                    {
                        ChangedKeys[identity] = form.Passphrase;
                    }
                }
            }
        }

        private void OnDeleteClicked(object sender, EventArgs e)
        {
            string identity = m_lbIdentities.SelectedItem?.ToString();
            if (identity == null)
            {
                return;
            }

            if (DialogResult.Yes == MessageBox.Show(this, Resources.ConfirmKeyDeletion, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2))
            {
                // A key added in this form was never stored, so it is only dropped.
                if (!AddedKeys.Remove(identity))
                {
                    m_deletedKeys.Add(identity);
                }
                ChangedKeys.Remove(identity);
                m_lbIdentities.Items.Remove(identity);
                EnableDisableButtons(null, EventArgs.Empty);
            }
        }
    }
}

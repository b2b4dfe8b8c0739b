using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Ixdalin.Omneo.Gui
{
    /// <summary>
    /// Editor for arbitrary Pre-Shared Key (PSK) data.
    /// </summary>
    public partial class PSKEditForm : Form
    {
        /// <summary>
        /// Identities must be shorter than this. The check below uses &gt;=, so 127 characters are
        /// allowed and 128 disable OK.
        /// </summary>
        private const int MAX_PSK_IDENTITY_LENGTH = 128;

        /// <summary>
        /// The configured identity for the PSK.
        /// </summary>
        public string Identity
        {
            get
            {
                return m_tbName.Text;
            }
        }

        /// <summary>
        /// The configured passphrase for the PSK.
        /// </summary>
        public string Passphrase
        {
            get
            {
                return m_tbPassword.Text;
            }
        }

        /// <summary>
        /// Starts as an empty collection, so the duplicate check works for the constructors that do
        /// not supply names.
        /// </summary>
        private readonly ReadOnlyCollection<string> m_identityNames = new ReadOnlyCollection<string>(new System.Collections.Generic.List<string>());

        /// <summary>
        /// Constructor to be used by display designer.
        /// </summary>
        public PSKEditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for editing existing PSK identity. The identity argument is locked and cannot be edited.
        /// </summary>
        /// <param name="identityName">The identity name of the PSK (non-editable).</param>
        public PSKEditForm(string identityName)
        {
            InitializeComponent();

            m_tbName.Text = identityName;
            // When editing, the name is locked and no existing names are given, so the identity
            // never clashes with itself.
            m_tbName.Enabled = false;
            // Called with a null sender so no text is rewritten. OK starts disabled because the
            // password is empty.
            EnableDisableOK(null, EventArgs.Empty);
        }

        /// <summary>
        /// Constructor for new PSK identity.  A read-only collection of existing PSK identities must be provided.
        /// </summary>
        /// <param name="identityNames">The read-only collection of current PSK identities.</param>
        public PSKEditForm(ReadOnlyCollection<string> identityNames)
        {
            InitializeComponent();

            m_identityNames = identityNames;
            EnableDisableOK(null, EventArgs.Empty);
        }

        /// <summary>
        /// Handles triggered events that may enable or disable the form's OK button.
        /// </summary>
        /// <param name="sender">The sender of the event, only used to block recursive triggers of event handler.</param>
        /// <param name="e">The event arguments.</param>
        private void EnableDisableOK(object sender, EventArgs e)
        {
            TextBox tb = (sender as TextBox);
            if (null != tb)
            {
                // Block recursive triggers while forcing ASCII text.
                tb.TextChanged -= EnableDisableOK;
                // The handler is detached first because assigning Text raises TextChanged again.
                // The ASCII round trip replaces each non-ASCII character with '?', so "é" becomes
                // "?".
                tb.Text = Encoding.ASCII.GetString(Encoding.ASCII.GetBytes(tb.Text));
                tb.TextChanged += EnableDisableOK;
            }

            // The confirmation box turns red only when a password is entered and the two entries
            // differ.
            if (!string.IsNullOrEmpty(m_tbPassword.Text))
            {
                if (!(m_tbPassword.Text.Equals(m_tbConfirmPW.Text, StringComparison.InvariantCulture)))
                {
                    m_tbConfirmPW.BackColor = Color.Red;
                }
                else
                {
                    m_tbConfirmPW.BackColor = Color.White;
                }
            }
            else
            {
                m_tbConfirmPW.BackColor = Color.White;
            }


            if (string.IsNullOrEmpty(m_tbName.Text) || ((m_tbName.Text.ToCharArray().Length) >= (MAX_PSK_IDENTITY_LENGTH)) || string.IsNullOrEmpty(m_tbPassword.Text) || string.IsNullOrEmpty(m_tbConfirmPW.Text))
            {
                m_btnOK.Enabled = false;
            }
            else
            {
                // OK requires a new identity (exact-match lookup in the existing names) and
                // matching password entries.
                m_btnOK.Enabled = !m_identityNames.Contains(m_tbName.Text) && m_tbPassword.Text.Equals(m_tbConfirmPW.Text, StringComparison.InvariantCulture);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSKEditForm));
            this.m_tbName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.m_tbPassword = new System.Windows.Forms.TextBox();
            this.lblPW = new System.Windows.Forms.Label();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_tbConfirmPW = new System.Windows.Forms.TextBox();
            this.lblConfirmPW = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // m_tbName
            //
            resources.ApplyResources(this.m_tbName, "m_tbName");
            this.m_tbName.Name = "m_tbName";
            this.m_tbName.TextChanged += new System.EventHandler(this.EnableDisableOK);
            //
            // lblName
            //
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            //
            // m_tbPassword
            //
            resources.ApplyResources(this.m_tbPassword, "m_tbPassword");
            this.m_tbPassword.Name = "m_tbPassword";
            this.m_tbPassword.UseSystemPasswordChar = true;
            this.m_tbPassword.TextChanged += new System.EventHandler(this.EnableDisableOK);
            //
            // lblPW
            //
            resources.ApplyResources(this.lblPW, "lblPW");
            this.lblPW.Name = "lblPW";
            //
            // m_btnOK
            //
            resources.ApplyResources(this.m_btnOK, "m_btnOK");
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            //
            // m_btnCancel
            //
            resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            //
            // m_tbConfirmPW
            //
            resources.ApplyResources(this.m_tbConfirmPW, "m_tbConfirmPW");
            this.m_tbConfirmPW.Name = "m_tbConfirmPW";
            this.m_tbConfirmPW.UseSystemPasswordChar = true;
            this.m_tbConfirmPW.TextChanged += new System.EventHandler(this.EnableDisableOK);
            //
            // lblConfirmPW
            //
            resources.ApplyResources(this.lblConfirmPW, "lblConfirmPW");
            this.lblConfirmPW.Name = "lblConfirmPW";
            //
            // PSKEditForm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            this.Controls.Add(this.m_tbConfirmPW);
            this.Controls.Add(this.lblConfirmPW);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_tbPassword);
            this.Controls.Add(this.lblPW);
            this.Controls.Add(this.m_tbName);
            this.Controls.Add(this.lblName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PSKEditForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox m_tbName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox m_tbPassword;
        private System.Windows.Forms.Label lblPW;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.TextBox m_tbConfirmPW;
        private System.Windows.Forms.Label lblConfirmPW;
    }
}

namespace Ixdalin.Omneo.Gui
{
    partial class ManageSecurityKeysForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageSecurityKeysForm));
            this.lblIdentities = new System.Windows.Forms.Label();
            this.m_lbIdentities = new System.Windows.Forms.ListBox();
            this.m_btnAdd = new System.Windows.Forms.Button();
            this.m_btnEdit = new System.Windows.Forms.Button();
            this.m_btnDelete = new System.Windows.Forms.Button();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lblIdentities
            //
            resources.ApplyResources(this.lblIdentities, "lblIdentities");
            this.lblIdentities.Name = "lblIdentities";
            //
            // m_lbIdentities
            //
            resources.ApplyResources(this.m_lbIdentities, "m_lbIdentities");
            this.m_lbIdentities.FormattingEnabled = true;
            this.m_lbIdentities.Name = "m_lbIdentities";
            this.m_lbIdentities.SelectedIndexChanged += new System.EventHandler(this.EnableDisableButtons);
            //
            // m_btnAdd
            //
            resources.ApplyResources(this.m_btnAdd, "m_btnAdd");
            this.m_btnAdd.Name = "m_btnAdd";
            this.m_btnAdd.UseVisualStyleBackColor = true;
            this.m_btnAdd.Click += new System.EventHandler(this.OnAddClicked);
            //
            // m_btnEdit
            //
            resources.ApplyResources(this.m_btnEdit, "m_btnEdit");
            this.m_btnEdit.Name = "m_btnEdit";
            this.m_btnEdit.UseVisualStyleBackColor = true;
            this.m_btnEdit.Click += new System.EventHandler(this.OnEditClicked);
            //
            // m_btnDelete
            //
            resources.ApplyResources(this.m_btnDelete, "m_btnDelete");
            this.m_btnDelete.Name = "m_btnDelete";
            this.m_btnDelete.UseVisualStyleBackColor = true;
            this.m_btnDelete.Click += new System.EventHandler(this.OnDeleteClicked);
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
            // ManageSecurityKeysForm
            //
            this.AcceptButton = this.m_btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnDelete);
            this.Controls.Add(this.m_btnEdit);
            this.Controls.Add(this.m_btnAdd);
            this.Controls.Add(this.m_lbIdentities);
            this.Controls.Add(this.lblIdentities);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManageSecurityKeysForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblIdentities;
        private System.Windows.Forms.ListBox m_lbIdentities;
        private System.Windows.Forms.Button m_btnAdd;
        private System.Windows.Forms.Button m_btnEdit;
        private System.Windows.Forms.Button m_btnDelete;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnCancel;
    }
}

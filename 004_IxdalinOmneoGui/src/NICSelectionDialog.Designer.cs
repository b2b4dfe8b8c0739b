using System.Windows.Forms;

namespace Ixdalin.Omneo.Gui
{
    partial class NICSelectionDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NICSelectionDialog));
            this.lblUserHint = new Label();
            this.lblNIC = new System.Windows.Forms.Label();
            this.cbAdapter = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.rbIPv4 = new System.Windows.Forms.RadioButton();
            this.rbIPv6 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            //
            // lblUserHint
            //
            resources.ApplyResources(this.lblUserHint, "lblUserHint");
            this.lblUserHint.MaximumSize = new System.Drawing.Size(504, 0);
            this.lblUserHint.MinimumSize = new System.Drawing.Size(504, 0);
            this.lblUserHint.Name = "lblUserHint";
            //
            // lblNIC
            //
            resources.ApplyResources(this.lblNIC, "lblNIC");
            this.lblNIC.Name = "lblNIC";
            //
            // cbAdapter
            //
            resources.ApplyResources(this.cbAdapter, "cbAdapter");
            this.cbAdapter.DisplayMember = "InterfaceName";
            this.cbAdapter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAdapter.FormattingEnabled = true;
            this.cbAdapter.Name = "cbAdapter";
            this.cbAdapter.ValueMember = "InterfaceIndex";
            //
            // btnOK
            //
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            //
            // rbIPv4
            //
            resources.ApplyResources(this.rbIPv4, "rbIPv4");
            this.rbIPv4.Checked = true;
            this.rbIPv4.Name = "rbIPv4";
            this.rbIPv4.TabStop = true;
            this.rbIPv4.UseVisualStyleBackColor = true;
            this.rbIPv4.CheckedChanged += new System.EventHandler(this.OnIPVersionChanged);
            //
            // rbIPv6
            //
            resources.ApplyResources(this.rbIPv6, "rbIPv6");
            this.rbIPv6.Name = "rbIPv6";
            this.rbIPv6.UseVisualStyleBackColor = true;
            this.rbIPv6.CheckedChanged += new System.EventHandler(this.OnIPVersionChanged);
            //
            // NICSelectionDialog
            //
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.rbIPv6);
            this.Controls.Add(this.rbIPv4);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbAdapter);
            this.Controls.Add(this.lblNIC);
            this.Controls.Add(this.lblUserHint);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NICSelectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
#endregion
        private System.Windows.Forms.Label lblUserHint;
        private System.Windows.Forms.Label lblNIC;
        private System.Windows.Forms.ComboBox cbAdapter;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.RadioButton rbIPv4;
        private System.Windows.Forms.RadioButton rbIPv6;
    }
}

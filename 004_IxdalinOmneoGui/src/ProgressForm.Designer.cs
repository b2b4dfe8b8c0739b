namespace Ixdalin.Omneo.Gui
{
    /// <summary>
    /// Progress form with progress bar and cancel button.
    /// </summary>
    partial class ProgressForm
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
            if (disposing)
            {
                if (null != m_thWorker)
                {
                    m_thWorker.Join(1000);
                }

                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
            this.m_progressBar      = new System.Windows.Forms.ProgressBar();
            this.m_btnCancel        = new System.Windows.Forms.Button();
            this.m_lbText           = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // m_progressBar
            //
            resources.ApplyResources(this.m_progressBar, "m_progressBar");
            this.m_progressBar.MarqueeAnimationSpeed = 10;
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Step = 1;
            this.m_progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            //
            // m_btnCancel
            //
            resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.OnCancelClicked);
            //
            // m_lbText
            //
            resources.ApplyResources(this.m_lbText, "m_lbText");
            this.m_lbText.Name = "m_lbText";
            //
            // ProgressForm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lbText);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.Load += new System.EventHandler(this.OnFormload);
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.ProgressBar m_progressBar;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Label m_lbText;
    }
}

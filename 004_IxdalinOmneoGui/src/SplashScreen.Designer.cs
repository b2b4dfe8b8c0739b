using System.Windows.Forms;

namespace Ixdalin.Omneo.Gui
{
  partial class SplashScreen
  {
    private void InitializeComponent()
    {
      #region Designer
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen));
      this.logoPictureBox = new System.Windows.Forms.PictureBox();
      this.labelProductName = new System.Windows.Forms.Label();
      this.labelVersion = new System.Windows.Forms.Label();
      this.labelCopyright = new System.Windows.Forms.Label();
      this.labelStatus = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
      this.SuspendLayout();
      // 
      // logoPictureBox
      // 
      this.logoPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      resources.ApplyResources(this.logoPictureBox, "logoPictureBox");
      this.logoPictureBox.Image = Properties.Resources.SplashScreen_OMNEO_key_visual;
      this.logoPictureBox.Name = "logoPictureBox";
      this.logoPictureBox.TabStop = false;
      this.logoPictureBox.Click += new System.EventHandler(this.OnSplashScreenClick);
      // 
      // labelProductName
      // 
      resources.ApplyResources(this.labelProductName, "labelProductName");
      this.labelProductName.BackColor = System.Drawing.Color.Transparent;
      this.labelProductName.ForeColor = System.Drawing.Color.White;
      this.labelProductName.Name = "labelProductName";
      this.labelProductName.Click += new System.EventHandler(this.OnSplashScreenClick);
      // 
      // labelVersion
      // 
      this.labelVersion.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.labelVersion, "labelVersion");
      this.labelVersion.ForeColor = System.Drawing.Color.White;
      this.labelVersion.Name = "labelVersion";
      this.labelVersion.Click += new System.EventHandler(this.OnSplashScreenClick);
      // 
      // labelCopyright
      // 
      resources.ApplyResources(this.labelCopyright, "labelCopyright");
      this.labelCopyright.BackColor = System.Drawing.Color.Transparent;
      this.labelCopyright.ForeColor = System.Drawing.Color.White;
      this.labelCopyright.Name = "labelCopyright";
      this.labelCopyright.Click += new System.EventHandler(this.OnSplashScreenClick);
      // 
      // labelStatus
      // 
      resources.ApplyResources(this.labelStatus, "labelStatus");
      this.labelStatus.AutoEllipsis = true;
      this.labelStatus.BackColor = System.Drawing.Color.Transparent;
      this.labelStatus.ForeColor = System.Drawing.Color.White;
      this.labelStatus.Name = "labelStatus";
      this.labelStatus.Click += new System.EventHandler(this.OnSplashScreenClick);
      // 
      // SplashScreen
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ControlBox = false;
      this.Controls.Add(this.labelProductName);
      this.Controls.Add(this.labelStatus);
      this.Controls.Add(this.labelCopyright);
      this.Controls.Add(this.labelVersion);
      this.Controls.Add(this.logoPictureBox);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SplashScreen";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.TopMost = true;
      this.Click += new System.EventHandler(this.OnSplashScreenClick);
      ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
      this.ResumeLayout(false);
      #endregion
    }

    #region Destruktor
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion
  }
}

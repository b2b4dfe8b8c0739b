using System.ComponentModel;
using System.Windows.Forms;

namespace Ixdalin.Omneo.Gui.Wizard
{
  partial class WizardStartEndControl
  {
    IContainer components = null;
    Panel panel1;
    Label m_lbText;

  #region Destruktor
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        components?.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion
    
    #region Component Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardStartEndControl));
      this.panel1 = new System.Windows.Forms.Panel();
      this.m_lbText = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.BackColor = System.Drawing.SystemColors.HotTrack;
      this.panel1.Name = "panel1";
      // 
      // m_lbText
      // 
      resources.ApplyResources(this.m_lbText, "m_lbText");
      this.m_lbText.Name = "m_lbText";
      // 
      // WizardStartEndControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.Controls.Add(this.m_lbText);
      this.Controls.Add(this.panel1);
      this.Name = "WizardStartEndControl";
      this.ResumeLayout(false);

    }

    #endregion
  }
}

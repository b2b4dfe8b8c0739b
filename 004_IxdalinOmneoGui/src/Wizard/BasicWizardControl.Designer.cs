using System.ComponentModel;
using System.Windows.Forms;

namespace Ixdalin.Omneo.Gui.Wizard
{
  partial class BasicWizardControl
  {
    IContainer components = null;
    Panel panel1;
    Label m_lbStep;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicWizardControl));
      this.panel1 = new System.Windows.Forms.Panel();
      this.m_lbStep = new System.Windows.Forms.Label();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.panel1.Controls.Add(this.m_lbStep);
      this.panel1.Name = "panel1";
      // 
      // m_lbStep
      // 
      resources.ApplyResources(this.m_lbStep, "m_lbStep");
      this.m_lbStep.Name = "m_lbStep";
      // 
      // BasicWizardControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panel1);
      this.Name = "BasicWizardControl";
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion
  }
}

using System.ComponentModel;
using System.Windows.Forms;

namespace Ixdalin.Omneo.Gui.Wizard
{
  partial class WizardTextControl
  {
    IContainer components = null;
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardTextControl));
      this.m_lbText = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // m_lbText
      // 
      resources.ApplyResources(this.m_lbText, "m_lbText");
      this.m_lbText.Name = "m_lbText";
      // 
      // WizardTextControl
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.m_lbText);
      this.Name = "WizardTextControl";
      this.Controls.SetChildIndex(this.m_lbText, 0);
      this.ResumeLayout(false);

    }
    #endregion
  }
}

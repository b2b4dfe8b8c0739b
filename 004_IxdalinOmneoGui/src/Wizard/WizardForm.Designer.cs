using System.ComponentModel;
using System.Windows.Forms;

namespace Ixdalin.Omneo.Gui.Wizard
{
  partial class WizardForm
  {
    IContainer components = null;
    Button m_btnBack;
    Button m_btnNext;
    Button m_btnCancel;
    SplitContainer m_splitContainer;

    #region Component Designer generated code
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardForm));
      this.m_btnBack = new System.Windows.Forms.Button();
      this.m_btnNext = new System.Windows.Forms.Button();
      this.m_btnCancel = new System.Windows.Forms.Button();
      this.m_splitContainer = new System.Windows.Forms.SplitContainer();
      ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).BeginInit();
      this.m_splitContainer.Panel2.SuspendLayout();
      this.m_splitContainer.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_btnBack
      // 
      resources.ApplyResources(this.m_btnBack, "m_btnBack");
      this.m_btnBack.Name = "m_btnBack";
      this.m_btnBack.UseVisualStyleBackColor = true;
      this.m_btnBack.Click += new System.EventHandler(this.OnBackButtonClick);
      // 
      // m_btnNext
      // 
      resources.ApplyResources(this.m_btnNext, "m_btnNext");
      this.m_btnNext.Name = "m_btnNext";
      this.m_btnNext.UseVisualStyleBackColor = true;
      this.m_btnNext.Click += new System.EventHandler(this.OnNextButtonClick);
      // 
      // m_btnCancel
      // 
      resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
      this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.m_btnCancel.Name = "m_btnCancel";
      this.m_btnCancel.UseVisualStyleBackColor = true;
      // 
      // m_splitContainer
      // 
      resources.ApplyResources(this.m_splitContainer, "m_splitContainer");
      this.m_splitContainer.Name = "m_splitContainer";
      // 
      // m_splitContainer.Panel2
      // 
      this.m_splitContainer.Panel2.Controls.Add(this.m_btnBack);
      this.m_splitContainer.Panel2.Controls.Add(this.m_btnCancel);
      this.m_splitContainer.Panel2.Controls.Add(this.m_btnNext);
      // 
      // WizardForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.m_btnCancel;
      this.Controls.Add(this.m_splitContainer);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "WizardForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
      this.Load += new System.EventHandler(this.OnFormLoad);
      this.m_splitContainer.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).EndInit();
      this.m_splitContainer.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}

/*
 * Dialog that walks through an IWizard's pages. On load it shows the wizard title and the Start
 * page. Next and Back ask the wizard for the following or preceding page and swap that page into
 * the upper split panel. When no next page exists, the dialog closes with OK only if the wizard
 * reports success, otherwise with Cancel. Any other close, including the Cancel button, first asks
 * the user to confirm. The form disposes the wizard along with itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ixdalin.Omneo.Gui.Wizard
{
  public partial class WizardForm : Form
  {
    readonly IWizard m_wizard;
    Control m_current;
    bool m_bClose;

    public WizardForm(Form owner)
    {
      Owner = owner;
      InitializeComponent();
    }

    public WizardForm(Form owner, IWizard wizard)
    {
      Owner = owner;
      InitializeComponent();

      m_wizard = wizard;
    }

    #region Event Handler
    void OnNextButtonClick(object sender, EventArgs e)
    {
      // A null result, or having no wizard at all, takes the closing branch below.
      IWizardControl ctrl = m_wizard?.NextControl;
      switch (ctrl)
      {
        case { }:
        {
          m_btnBack.Enabled = true;
          ShowControl(ctrl);
          break;
        }
        default:
        {
          // Lets OnFormClosing close without asking for confirmation. Set first: Mono runs
          // OnFormClosing inside the DialogResult setter.
          m_bClose = true;
          DialogResult = (m_wizard != null && m_wizard.Success) ? DialogResult.OK : DialogResult.Cancel;
          break;
        }
      }
    }

    void OnBackButtonClick(object sender, EventArgs e)
    {
      IWizardControl ctrl = m_wizard?.PreviousControl;
      if (ctrl != null)
      {
        ShowControl(ctrl);
      }
    }

    void OnFormLoad(object sender, EventArgs e)
    {
      if (m_wizard != null)
      {
        Text = m_wizard.DialogText;
        IWizardControl ctrl = m_wizard.Start;
        if (ctrl != null)
        {
          ShowControl(ctrl);
        }
      }
    }

    void OnFormClosing(object sender, FormClosingEventArgs e)
    {
      if (!m_bClose)
      {
        // No is the default button, and answering No cancels the close so the wizard stays open.
        if (DialogResult.No == MessageBox.Show(Properties.Resources.ExitWizard, Properties.Resources.WizardHeader, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, 0))
        {
          e.Cancel = true;
        }
      }
    }
    #endregion

    #region Helper
    void ShowControl(IWizardControl ctrl)
    {
      if (m_current != null)
      {
        // The old page is only removed from the panel here, not disposed.
        m_splitContainer.Panel1.Controls.Remove(m_current);
      }

      m_btnNext.Text = ctrl.HasFinishButton ? Properties.Resources.WizardFinishButtonText : Properties.Resources.WizardNextButtonText;
      m_btnBack.Enabled = ctrl.BackEnabled;
      m_btnNext.Enabled = ctrl.NextEnabled;

      // The page title replaces the wizard title set on load.
      Text = ctrl.DialogText;

      // The page object is hosted as a Control docked to fill the upper panel.
      m_current = ctrl as Control;
      m_splitContainer.Panel1.Controls.Add(m_current);
      m_current.Dock = DockStyle.Fill;
      m_current.Location = new Point(0, 0);
      m_current.Name = nameof(m_current);
      m_current.Size = new Size(626, 374);
      m_current.TabIndex = 0;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }

        m_wizard?.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion
  }
}

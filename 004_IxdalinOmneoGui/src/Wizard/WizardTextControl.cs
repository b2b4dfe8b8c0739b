/*
 * Wizard page that adds a text label to the basic step page, with Next and Back both enabled.
 */
using System.Windows.Forms;

namespace Ixdalin.Omneo.Gui.Wizard
{
  public partial class WizardTextControl : BasicWizardControl
  {
    public WizardTextControl() : base()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The base constructor sets the title and step text before this label is filled.
    /// </summary>
    public WizardTextControl(string header, string stepText, string txt) : base(header, stepText)
    {
      InitializeComponent();
      m_lbText.Text = txt;
    }

    #region IWizardControl Member
    public override bool NextEnabled
    {
      get { return true; }
    }

    public override bool BackEnabled
    {
      get { return true; }
    }
    #endregion
  }
}

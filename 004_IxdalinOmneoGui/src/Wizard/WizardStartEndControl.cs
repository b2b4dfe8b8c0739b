/*
 * Intro or closing wizard page that shows one block of text. As an end page it enables Back and
 * asks for a Finish button; as a start page it disables Back and shows Next. Next is always
 * enabled.
 */
using System.Windows.Forms;

namespace Ixdalin.Omneo.Gui.Wizard
{
  public partial class WizardStartEndControl : UserControl, IWizardControl
  {
    public WizardStartEndControl()
    {
      InitializeComponent();
      // The parameterless page behaves as a start page with an empty title.
      DialogText = string.Empty;
    }

    public WizardStartEndControl(string header, string txt, bool isEndControl)
    {
      InitializeComponent();
      DialogText = header;
      m_lbText.Text = txt;
      BackEnabled = isEndControl;
      HasFinishButton = isEndControl;
    }

    public string WizardText
    {
      get { return m_lbText.Text; }
      set { m_lbText.Text = value; }
    }

    #region IWizardControl Member
    public bool NextEnabled
    {
      get { return true; }
    }

    public bool BackEnabled { get; }

    public bool HasFinishButton { get; }

    public string DialogText { get; }
    #endregion
  }
}

/*
 * Base wizard page that shows a step label under its header. Next and Back are enabled unless a
 * subclass overrides them, and this page does not ask for a Finish button.
 */
using System.Windows.Forms;

namespace Ixdalin.Omneo.Gui.Wizard
{
  public partial class BasicWizardControl : UserControl, IWizardControl
  {
    public BasicWizardControl()
    {
      InitializeComponent();
      // The parameterless page still gets an empty, non-null title.
      DialogText = string.Empty;
    }

    public BasicWizardControl(string header, string stepText)
    {
      InitializeComponent();
      DialogText = header;
      m_lbStep.Text = stepText;
    }

    #region IWizardControl Member
    public virtual bool NextEnabled
    {
      get { return true; }
    }

    public virtual bool BackEnabled
    {
      get { return true; }
    }

    public bool HasFinishButton
    {
      get { return false; }
    }

    public string DialogText
    {
      get;
      private set;
    }
    #endregion
  }
}

using System.Windows.Forms;
using Ixdalin.Omneo.Gui.Wizard;

namespace Ixdalin.Omneo.Gui.Example
{
  /// <summary>
  /// A three-page wizard (start, text, end). WizardForm asks it for the page to show on Next and Back,
  /// and ends with OK when NextControl returns null after Success became true.
  /// </summary>
  class ExampleWizard : IWizard
  {
    readonly IWizardControl[] m_pages;
    int m_index;

    public ExampleWizard()
    {
      m_pages = new IWizardControl[]
      {
        new WizardStartEndControl("Example wizard - start", "This wizard shows three pages. Press Next.", false),
        new WizardTextControl("Example wizard - step", "Step 1 of 1", "A text page: Back returns to the start, Next goes on."),
        new WizardStartEndControl("Example wizard - end", "Press Finish to end the wizard.", true),
      };
    }

    #region IWizard Member
    public string DialogText
    {
      get { return "Example wizard"; }
    }

    public IWizardControl Start
    {
      get { return m_pages[m_index = 0]; }
    }

    public IWizardControl PreviousControl
    {
      get { return m_index > 0 ? m_pages[--m_index] : null; }
    }

    public IWizardControl NextControl
    {
      get
      {
        if (m_index + 1 < m_pages.Length)
        {
          return m_pages[++m_index];
        }
        // Next on the last page is Finish: no further page ends the wizard.
        Success = true;
        return null;
      }
    }

    public bool Success { get; private set; }

    public void Dispose()
    {
      // WizardForm disposes only the page it shows; the wizard disposes the others.
      foreach (IWizardControl page in m_pages)
      {
        ((Control)page).Dispose();
      }
    }
    #endregion
  }
}

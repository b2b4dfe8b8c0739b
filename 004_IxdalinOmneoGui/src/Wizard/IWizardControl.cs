namespace Ixdalin.Omneo.Gui.Wizard
{
  /// <summary>
  /// Each wizard contains of at least two wizard controls. This interface 
  /// must be implemented for every wizard page in a wizard.
  /// </summary>
  public interface IWizardControl
  {
    /// <summary>
    /// Indicates wether the "Next" button should be enabled or not
    /// </summary>
    bool NextEnabled { get; }

    /// <summary>
    /// Indicates wether the "Back" button should be enabled or not
    /// </summary>
    bool BackEnabled { get; }

    /// <summary>
    /// If this is true, the wizard form must show a "finish" button instead of the "next" button.
    /// </summary>
    bool HasFinishButton { get; }

    /// <summary>
    /// The (translated) title of the wizard control
    /// </summary>
    string DialogText { get; }
  }
}

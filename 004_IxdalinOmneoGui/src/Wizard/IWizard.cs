using System;

namespace Ixdalin.Omneo.Gui.Wizard
{
  /// <summary>
  /// This interface must be implemented for every wizard type which should be
  /// displayed by the WizardForm class.
  /// </summary>
  public interface IWizard : IDisposable
  {
    /// <summary>
    /// The (translated) title of the wizard dialog
    /// </summary>
    string DialogText { get; }

    /// <summary>
    /// The first wizard control to display
    /// </summary>
    IWizardControl Start { get; }

    /// <summary>
    /// Indicates the wizard control displayed before the one that is currently being shown
    /// </summary>
    IWizardControl PreviousControl { get; }

    /// <summary>
    /// Indicates the wizard control displayed after the one that is currently being shown
    /// </summary>
    IWizardControl NextControl { get; }

    /// <summary>
    /// Indicates wether the wizard was completed successfully or not
    /// </summary>
    bool Success { get; }
  }
}

using System;

namespace Ixdalin.Omneo.Gui
{
  /// <summary>
  /// While a worker thread is running, it reports the progress to the GUI via
  /// this interface.
  /// </summary>
  public interface IProgress
  {
    /// <summary>
    /// Provides the content of the progress control message box.
    /// </summary>
    string ErrorText { get; }
    
    /// <summary>
    /// Return value of the worker function
    /// </summary>
    object ReturnValue { get; set; }

    /// <summary>
    /// Gets a value indicating whether the work done by worker was ceneled before it is completed.
    /// </summary>
    bool Aborted { get; }

    /// <summary>
    /// Set and displays a message.
    /// </summary>
    /// <param name="action">Displays the message.</param>
    void SetAction(string action);

    /// <summary>
    /// Close the the modeless window, progress control.
    /// </summary>
    void Ready();

    /// <summary>
    /// Close the the modeless window, progress control and displays the message.
    /// </summary>
    /// <param name="txt">Displays the message.</param>
    void Ready(string txt);
  }
}

using System;
using System.Threading;
using System.Windows.Forms;
using Ixdalin.Omneo.Gui.Wizard;

namespace Ixdalin.Omneo.Gui.Example
{
  /// <summary>
  /// Example of the library's wizard and progress dialogs: shows a three-page wizard, then a progress
  /// dialog whose worker reports a few actions and returns a value, and prints each dialog's result.
  /// </summary>
  static class Program
  {
    [STAThread]
    static int Main()
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      var wizard = new ExampleWizard();
      // The form owns the wizard and disposes it with itself.
      using (var form = new WizardForm(null, wizard))
      {
        DialogResult result = form.ShowDialog();
        Console.WriteLine("Wizard: {0} (success: {1})", result, wizard.Success);
      }

      using (var progress = new ProgressForm("Example progress", "Starting...", true, Work, 3))
      {
        DialogResult result = progress.ShowDialog();
        Console.WriteLine("Progress: {0} (aborted: {1}, return value: {2})", result, progress.Aborted, progress.ReturnValue ?? "none");
        return result == DialogResult.OK ? 0 : 1;
      }
    }

    /// <summary>
    /// Runs on the progress form's worker thread: reports each action, stops early when the user
    /// cancelled, and hands back its result through ReturnValue before Ready closes the form.
    /// </summary>
    static void Work(IProgress progress, object[] args)
    {
      int steps = (int)args[0];
      for (int i = 1; i <= steps; i++)
      {
        if (progress.Aborted)
        {
          return;
        }
        progress.SetAction("Action " + i + " of " + steps + "...");
        Thread.Sleep(1000);
      }
      progress.ReturnValue = steps * 14;
      progress.Ready("Done.");
    }
  }
}

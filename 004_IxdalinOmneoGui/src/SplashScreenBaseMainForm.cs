/*
 * Main-form contract for the splash screen: the form raises status messages, and each one travels
 * as a read-only string.
 */
using System;
using System.Windows.Forms;

namespace Ixdalin.Omneo.Gui
{
  public abstract class SplashScreenBaseMainForm : Form
  {
    public abstract event EventHandler<ProgressMessageEventArgs> ProgressMessageEvent;

    /// <summary>
    /// A false result leaves the splash application without a main form, which shuts it down.
    /// </summary>
    public abstract bool InitializeForm();
  }

  public class ProgressMessageEventArgs : EventArgs
  {
    private readonly string m_message;

    public ProgressMessageEventArgs(string message)
    {
      m_message = message;
    }

    public string Message
    {
      get { return m_message; }
    }
  }
}

using Ixdalin.Omneo.Helpers;
using Microsoft.VisualBasic.ApplicationServices;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Ixdalin.Omneo.Gui
{
  public partial class SplashScreen : Form
  {
    /// <summary>
    /// Format string from resources with one placeholder, filled with the version text in the
    /// constructor.
    /// </summary>
    static readonly string VersionFormat = Properties.Resources.Version;
    static SplashScreen s_splashScreen;
    static SplashScreenApplication s_runningApplication;
    static readonly object s_mutex = new object();

    readonly Assembly m_assemblyInfo;
    readonly string m_assemblyLocation;
    readonly SplashScreenBaseMainForm m_mainForm;

    /// <summary>
    /// Runs the splash screen application
    /// </summary>
    /// <param name="toolName">
    /// The name of the tool to be displayed on the splash screen.
    /// </param>
    /// <param name="assemblyInfo">
    /// Assembly information which is used to to set the version number and
    /// copyright text of the splash screen.
    /// </param>
    /// <param name="mainForm">
    /// The main form which handles progress events emitted by the application
    /// and determines what happens when the initialization is complete.
    /// </param>
    /// <param name="minimumSplashDisplayTime">
    /// The minimum time in milliseconds that the splash screen is visible.
    /// </param>
    /// <param name="commandLine">
    /// Command line arguments passed to the application.
    /// </param>
    [Obsolete("Use the version that also accepts the location of the assembly")]
    public static void RunSplashScreenApplication(string toolName, Assembly assemblyInfo, SplashScreenBaseMainForm mainForm, int minimumSplashDisplayTime, string[] commandLine)
    {
      // A null location makes the version fall back to the one read from the assembly itself.
      RunSplashScreenApplication(toolName, assemblyInfo, null, mainForm, minimumSplashDisplayTime, commandLine);
    }

    /// <summary>
    /// Runs the splash screen application
    /// </summary>
    /// <param name="toolName">
    /// The name of the tool to be displayed on the splash screen
    /// </param>
    /// <param name="assemblyInfo">
    /// Assembly information which is used to read the copyright text of the
    /// splash screen.
    /// </param>
    /// <param name="assemblyLocation">
    /// Path to the .exe or .dll, which is used to read the actual version of
    /// the assembly (as this can differ from the assembly version).
    /// </param>
    /// <param name="mainForm">
    /// The main form which handles progress events emitted by the application
    /// and determines what happens when the initialization is complete.
    /// </param>
    /// <param name="minimumSplashDisplayTime">
    /// The minimum time in milliseconds that the splash screen is visible.
    /// </param>
    /// <param name="commandLine">
    /// Command line arguments passed to the application.
    /// </param>
    public static void RunSplashScreenApplication(string toolName, Assembly assemblyInfo, string assemblyLocation, SplashScreenBaseMainForm mainForm, int minimumSplashDisplayTime, string[] commandLine)
    {
      if (toolName == null)
        throw new ArgumentNullException(nameof (toolName));
      if (null == assemblyInfo)
        throw new ArgumentNullException(nameof (assemblyInfo));
      if (mainForm == null)
        throw new ArgumentNullException(nameof (mainForm));
      // Zero is accepted and means the default of 5000 ms, applied in SplashScreenApplication.
      if (minimumSplashDisplayTime < 0)
        throw new ArgumentOutOfRangeException(nameof (minimumSplashDisplayTime), "The minimum splash display time should be positive");

      // Only one splash screen application may run per process. A second call throws while
      // s_runningApplication is set.
      lock (s_mutex)
      {
        if (s_runningApplication != null)
          throw new InvalidOperationException("Splash screen application already running");
        s_splashScreen = new SplashScreen(toolName, assemblyInfo, assemblyLocation, mainForm);
      }

      s_runningApplication = new SplashScreenApplication(s_splashScreen, mainForm, minimumSplashDisplayTime);
      // Blocks until the application's message loop ends. The statics are cleared afterwards so a
      // later call can start again.
      s_runningApplication.Run(commandLine);

      lock (s_mutex)
      {
        s_splashScreen = null;
        s_runningApplication = null;
      }
    }

    /// <summary>
    /// Stops the splash screen application.
    /// </summary>
    public static void StopSplashScreenApplication()
    {
      Monitor.Enter(SplashScreen.s_mutex);
      if (SplashScreen.s_runningApplication != null)
      {
        // The lock is released while forms close, because CloseForm waits for the UI thread, which
        // itself takes s_mutex. Holding it here could deadlock.
        SplashScreenApplication runningApplication = SplashScreen.s_runningApplication;
        Monitor.Exit(SplashScreen.s_mutex);
        // Copied with ToList because closing forms changes the OpenForms collection during the
        // loop.
        foreach (Form form in runningApplication.OpenForms.OfType<Form>().ToList<Form>())
          SplashScreen.CloseForm(form);
        Monitor.Enter(SplashScreen.s_mutex);
        Form mainWindow = runningApplication.MainWindow;
        Monitor.Exit(SplashScreen.s_mutex);
        // The main form is closed explicitly as well. CloseForm ignores a form that is already
        // disposed.
        if (mainWindow != null)
          SplashScreen.CloseForm(mainWindow);
        Monitor.Enter(SplashScreen.s_mutex);
        SplashScreen.s_runningApplication = null;
      }
      Monitor.Exit(SplashScreen.s_mutex);
    }

    /// <summary>
    /// Gets the splash form.
    /// </summary>
    public static Form SplashForm
    {
      get
      {
        return SplashScreen.s_splashScreen;
      }
    }

    /// <summary>
    /// Closes the form on its own UI thread and blocks the caller until that is done. On the UI
    /// thread the recursive call finds InvokeRequired false and completes without waiting.
    /// </summary>
    static void CloseForm(Form form)
    {
      using (AutoResetEvent semaphore = new AutoResetEvent(false))
      {
        if (form.InvokeRequired)
        {
          form.BeginInvoke(new MethodInvoker(() =>
          {
            SplashScreen.CloseForm(form);
            semaphore.Set();
          }));
        }
        else
        {
          try
          {
            // ObjectDisposedException is ignored, since the form may already have been disposed by
            // an earlier close.
            form.Hide();
            form.Dispose();
          }
          catch (ObjectDisposedException)
          {
          }
          // Clears the static reference so SplashForm never returns the disposed splash screen.
          lock (SplashScreen.s_mutex)
          {
            if (form == SplashScreen.s_splashScreen)
              SplashScreen.s_splashScreen = null;
          }
          semaphore.Set();
        }
        semaphore.WaitOne();
      }
    }

    #region constructor

    /// <summary>
    /// Parameterless constructor used by the designer. The labels stay empty.
    /// </summary>
    private SplashScreen()
    {
      InitializeComponent();
      SetParents();
    }

    private SplashScreen(string productName, Assembly assemblyInfo, string assemblyLocation, SplashScreenBaseMainForm mainForm)
    {
      m_assemblyInfo = assemblyInfo;
      m_assemblyLocation = assemblyLocation;
      m_mainForm = mainForm;

      InitializeComponent();
      SetParents();

      labelProductName.Text = productName;
      // Invariant culture keeps the version text independent of the user's locale.
      labelVersion.Text = string.Format(CultureInfo.InvariantCulture, VersionFormat, AssemblyVersion);
      labelCopyright.Text = AssemblyCopyright;
      labelStatus.Text = string.Empty;
    }

    /// <summary>
    /// The labels have a transparent background, so they are parented to the picture box to show
    /// the image behind them, not the form.
    /// </summary>
    void SetParents()
    {
      labelProductName.Parent = logoPictureBox;
      labelVersion.Parent = logoPictureBox;
      labelCopyright.Parent = logoPictureBox;
      labelStatus.Parent = logoPictureBox;
    }

    #endregion

    #region event handlers

    /// <summary>
    /// Progress events can come from the main form's thread, so updates are marshalled to the
    /// splash screen's thread. Without a window handle BeginInvoke throws
    /// InvalidOperationException, and the message is dropped.
    /// </summary>
    void OnProgressMessageEvent(object sender, ProgressMessageEventArgs e)
    {
      if (InvokeRequired)
      {
        try
        {
          BeginInvoke(new MethodInvoker(() => { OnProgressMessageEvent(sender, e); }));
        }
        catch (InvalidOperationException)
        {
        }
      }
      else
        labelStatus.Text = e.Message;
    }

    void OnSplashScreenClick(object sender, EventArgs e)
    {
      // Once the splash screen is clicked, we want all open windows of this
      // application accessible again.
      TopMost = false;

      // If the main window wasn't moved to the front already, we can do that
      // now. This is useful if the splash screen disappeared before it was
      // clicked, but the main form was still hidden.
      if (m_mainForm != null && m_mainForm.Visible)
      {
        SendToBack();
      }
    }

    #endregion

    #region helpers

    /// <summary>
    /// Prefers the version read from the file location, then the assembly, and is empty if neither
    /// gives one.
    /// </summary>
    string AssemblyVersion => m_assemblyLocation?.GetVersionString() ?? m_assemblyInfo?.GetVersionString() ?? string.Empty;

    string AssemblyCopyright => m_assemblyInfo?.GetCopyright() ?? string.Empty;

    #endregion

    #region Windows Form Designer generated code

    IContainer components = null;
    PictureBox logoPictureBox;
    Label labelProductName;
    Label labelVersion;
    Label labelCopyright;
    Label labelStatus;

    #endregion

    /// <summary>
    /// Starts and stops the splash screen.
    /// </summary>
    sealed class SplashScreenApplication : WindowsFormsApplicationBase, IDisposable
    {
      /// <summary>
      /// Used when a minimum display time of zero is passed.
      /// </summary>
      const int DEFAULT_SPLASH_DISPLAY_TIME = 5000;

      readonly SplashScreen m_splashScreen;
      readonly SplashScreenBaseMainForm m_mainForm;
      readonly int m_minimumSplashDisplayTime;

      #region constructor/destructor

      public SplashScreenApplication(SplashScreen splashScreen, SplashScreenBaseMainForm mainForm, int minimumSplashDisplayTime)
      {
        m_splashScreen = splashScreen;
        m_mainForm = mainForm;
        m_minimumSplashDisplayTime = (minimumSplashDisplayTime == 0) ? DEFAULT_SPLASH_DISPLAY_TIME : minimumSplashDisplayTime;

        // Unsubscribed again in Dispose.
        m_mainForm.ProgressMessageEvent += m_splashScreen.OnProgressMessageEvent;
      }

      #endregion

      public Form MainWindow
      {
        get { return m_mainForm; }
      }

      protected override bool OnInitialize(ReadOnlyCollection<string> commandLineArgs)
      {
        // Must be set before base.OnInitialize, which starts showing the splash screen.
        MinimumSplashScreenDisplayTime = m_minimumSplashDisplayTime;
        return base.OnInitialize(commandLineArgs);
      }

      protected override void OnCreateSplashScreen()
      {
        SplashScreen = m_splashScreen;
      }

      /// <summary>
      /// The splash screen is shown on another thread. Waiting for its handle lets progress
      /// messages be marshalled to it. At most 100 polls of 100 ms, about 10 s, then it continues
      /// anyway.
      /// </summary>
      protected override void OnCreateMainForm()
      {
        // Wait until splash screen is loaded
        const int MaxTime = 10000; // 10 s
        const int WaitTime = 100; // 100 ms
        for (int i = 0; !SplashScreen.IsHandleCreated && i < MaxTime; i += WaitTime)
        {
          Thread.Sleep(WaitTime);
        }

        // If InitializeForm returns false, MainForm stays unset and base.OnRun throws
        // NoStartupFormException, which OnRun handles by shutting down.
        if (m_mainForm.InitializeForm())
        {
          MainForm = m_mainForm;
        }
      }

      /// <summary>
      /// A missing main form ends start-up by closing the main form and all splash forms instead of
      /// propagating the exception.
      /// </summary>
      protected override void OnRun()
      {
        try
        {
          base.OnRun();
        }
        catch(NoStartupFormException)
        {
          if (m_mainForm != null)
          {
            CloseForm(m_mainForm);
          }

          StopSplashScreenApplication();
        }
      }

      #region IDisposable Members

      /// <summary>
      /// Repeated calls do nothing after the first.
      /// </summary>
      public void Dispose()
      {
        if (!m_bDisposed)
        {
          if (m_splashScreen != null)
          {
            m_splashScreen.Dispose();
          }

          if (m_mainForm != null)
          {
            if (m_splashScreen != null)
            {
              // unsubscribe to not receive any further updates from the main form
              m_mainForm.ProgressMessageEvent -= m_splashScreen.OnProgressMessageEvent;
            }

            m_mainForm.Dispose();
          }

          m_bDisposed = true;
        }
      }

      private bool m_bDisposed;

      #endregion
    }
  }
}

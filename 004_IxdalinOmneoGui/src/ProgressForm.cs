using System;
using System.Threading;
using System.Windows.Forms;

namespace Ixdalin.Omneo.Gui
{
    /// <summary>
    /// Progress form with progress bar and cancel button.
    /// </summary>
    public partial class ProgressForm : Form, IProgress
    {
        /// <summary>
        /// Time in milliseconds that the final text stays visible in Ready(string) before the form
        /// closes.
        /// </summary>
        private const int READYTIMEOUT = 500;

        #region Ctors
        /// <summary>
        /// Initalize progress form without thread that performs the work.
        /// </summary>
        public ProgressForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initalize progress form with thread that performs the work.
        /// </summary>
        public ProgressForm(string header, string text, bool canStop, ProgressWorkerFunction userFunction, params object[] args)
        {
            InitializeComponent();
            this.Text           = header;
            m_lbText.Text       = text;
            m_btnCancel.Enabled = canStop;
            m_canStop           = canStop;
            m_userFunction      = userFunction;
            m_oWorkerArgs       = args;
        }
        #endregion

        #region event functions
            /// <summary>
            /// On form is loaded.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void OnFormload(object sender, EventArgs e)
            {
                // The worker starts only once the form loads. As a background thread it does not
                // keep the process alive.
                m_thWorker              = new Thread(ExecuteThread);
                m_thWorker.Name         = "ProgressForm worker";
                m_thWorker.IsBackground = true;
                m_thWorker.Start(m_oWorkerArgs);
            }

            /// <summary>
            /// Before a form is closed, check if ready state is set, otherwise don't close form.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void OnFormClosing(object sender, FormClosingEventArgs e)
            {
                // If stopping is not allowed, any close before Ready is refused, including the
                // title-bar close.
                if (!m_isReady && !m_canStop)
                {
                    // don't allow abort.
                    e.Cancel = true;
                    return;
                }

                // Ready sets m_isReady before calling Close, so a finished run always closes with
                // OK.
                if (m_isReady)
                {
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    // An early close only raises the flag. Nothing here stops the worker, which
                    // can see the cancel only through Aborted.
                    DialogResult = DialogResult.Cancel;
                    m_bAborted = true;
                }
            }

            /// <summary>
            /// After the form is closed.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void OnFormClosed(object sender, FormClosedEventArgs e)
            {
            }

            /// <summary>
            /// On cancel button clicked.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void OnCancelClicked(object sender, EventArgs e)
            {
                // Assigning DialogResult closes the modal form, which runs OnFormClosing. The
                // button is enabled only when stopping is allowed.
                if (m_isReady)
                {
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    m_bAborted   = true;
                    DialogResult = DialogResult.Cancel;
                }
            }
        #endregion

        #region private functions
            /// <summary>
            /// Thread function.
            /// </summary>
            private void ExecuteThread(object o)
            {
                if (null != m_userFunction)
                {
                    m_userFunction(this, m_oWorkerArgs);
                }
            }

            /// <summary>
            /// Set ready state. Set only by the user defined method or external thread!
            /// </summary>
            public void Ready()
            {
                // The call is marshalled synchronously to the UI thread. m_isReady must be set
                // before Close, or OnFormClosing would treat the close as an abort.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(Ready));
                    return;
                }

                m_isReady = true;
                Close();
            }

            /// <summary>
            /// Set ready state. Set only by the user defined method or external thread.
            /// A text is shown shortly before the form is closed.
            /// </summary>
            /// <param name="txt">Short text that will be shown shortly before the form is closed.</param>
            public void Ready(string txt)
            {
                // SetAction posts the text without waiting. The sleep on the calling worker thread
                // gives the UI time to show it before the form closes.
                SetAction(txt);
                Thread.Sleep(READYTIMEOUT);

                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(Ready));
                    return;
                }

                Ready();
            }

            /// <summary>
            /// Changes the text to inform the user about doing things.
            /// </summary>
            /// <param name="action">New Text.</param>
            public void SetAction(string action)
            {
                // Posted asynchronously, so a worker thread never blocks on the UI here.
                if (InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(delegate {
                        SetAction(action);
                    }));
                    return;
                }

                m_lbText.Text = action;
            }

            /// <summary>
            /// Get the last error.
            /// </summary>
            public string ErrorText
            {
                // Returns whatever text SetAction last set, not a separate error value.
                get { return m_lbText.Text; }
            }

            /// <summary>
            /// Determine if operation was aborted by user.
            /// </summary>
            public bool Aborted
            {
                get { return m_bAborted; }
            }

            /// <summary>
            /// A return value.
            /// </summary>
            public object ReturnValue
            {
                get { return m_returnValue; }
                set { m_returnValue = value; }
            }
        #endregion

        #region member
            private readonly bool               m_canStop;          // User abort allowed or not.
            private bool                        m_bAborted;         // True if the user aborted, otherwise false.
            private Thread                      m_thWorker;         // A thread that executes user function, can be null.
            private readonly object[]           m_oWorkerArgs;      // Parameters of the user function.
            private bool                        m_isReady;          // True operation complete, otherwise not.
            private readonly ProgressWorkerFunction m_userFunction;
            private object                      m_returnValue;      // Any return object of the user function.
        #endregion
    }
}

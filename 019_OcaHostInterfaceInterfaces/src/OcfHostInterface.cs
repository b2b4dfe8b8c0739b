/*
 * Wraps a natively allocated host interface and logger in a managed, disposable object. The
 * constructor allocates and constructs both native objects, and frees each block if its
 * construction throws. The first instance built is kept as the shared singleton. A background
 * thread runs the host interface, and Terminate stops that thread before terminating the native
 * side.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Threading;
using UtilitiesLibrary;

namespace Oca.HostInterface.Interfaces
{
    public sealed partial class OcfHostInterface : IDisposable
    {
        /// <summary>
        /// Holds the first instance ever constructed; later constructions leave it unchanged.
        /// </summary>
        private static OcfHostInterface s_singleton = null;

        private bool m_bDisposed;
        private Thread m_runThread;
        private bool m_bRunning;
        [SecurityCritical]
        private unsafe global::NativeOcfHostInterface* m_native;
        [SecurityCritical]
        private unsafe OcfLogger* m_logger;

        public unsafe OcfHostInterface()
        {
            m_bDisposed = false;
            m_runThread = null;
            m_bRunning = false;
            m_native = null;
            m_logger = null;
            // Only the first constructed instance registers itself, so a second instance is not
            // what Instance returns.
            if (null == s_singleton)
            {
                s_singleton = this;
            }

            // If New returns null, no construction happens and m_native stays null instead of an
            // exception being thrown.
            global::NativeOcfHostInterface* nativeMemory = (global::NativeOcfHostInterface*)NativeModule.New(168ul);
            global::NativeOcfHostInterface* native;
            bool nativeConstructed = false;
            try
            {
                native = nativeMemory != null ? NativeModule.ConstructHostInterface(nativeMemory) : null;
                nativeConstructed = true;
            }
            finally
            {
                // Construction threw, so the raw block is freed here and the exception continues
                // out of the constructor.
                if (!nativeConstructed)
                {
                    NativeModule.Delete((void*)nativeMemory, 168ul);
                }
            }
            m_native = native;

            OcfLogger* loggerMemory = (OcfLogger*)NativeModule.New(16ul);
            OcfLogger* logger;
            bool loggerConstructed = false;
            try
            {
                // Same allocate, construct and free-on-throw steps as above, but the logger is
                // constructed with this instance.
                logger = loggerMemory != null ? NativeModule.ConstructLogger(loggerMemory, this) : null;
                loggerConstructed = true;
            }
            finally
            {
                if (!loggerConstructed)
                {
                    NativeModule.Delete((void*)loggerMemory, 16ul);
                }
            }
            m_logger = logger;
        }

        [Obsolete("Use the regular constructor to create an instance")]
        public static OcfHostInterface Instance
        {
            get
            {
                // The constructor stores the new object in s_singleton itself, which is why the
                // result of new is not assigned here.
                if (null == s_singleton)
                {
                    new OcfHostInterface();
                }
                return s_singleton;
            }
        }

        public static ushort MaximumPskLength
        {
            get { return 512; }
        }

        public event EventHandler<LogMessageEventArgs> LogMessage;

        [Obsolete("This event will be removed in a future version")]
        public event EventHandler<EventArgs> ApplicationResetRequested;

        protected void raise_LogMessage(object sender, LogMessageEventArgs e)
        {
            EventHandler<LogMessageEventArgs> handler = LogMessage;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected void raise_ApplicationResetRequested(object sender, EventArgs e)
        {
            EventHandler<EventArgs> handler = ApplicationResetRequested;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public static void Log(LogLevel logLevel, string type, string msg, params object[] args)
        {
            LogInternal(logLevel, type, msg, args);
        }

        /// <summary>
        /// The run thread is stopped, or aborted, before native termination begins.
        /// </summary>
        public unsafe void Terminate()
        {
            StopThread();
            NativeModule.TerminateHostInterface(m_native);
        }

        internal unsafe global::NativeOcfHostInterface* op_Implicit()
        {
            return m_native;
        }

        /// <summary>
        /// Any other signal is ignored; for 15 the event fires with this instance as sender.
        /// </summary>
        internal void HandleSignals(int signal)
        {
            // 15 is SIGTERM
            if (signal == 15)
            {
                EventHandler<EventArgs> handler = ApplicationResetRequested;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        private void StartThread()
        {
            // Set before the thread starts, so StopThread treats it as running even if it has not
            // been scheduled yet.
            m_bRunning = true;
            Thread thread = new Thread(new ParameterizedThreadStart(RunOcfHostInterface));
            m_runThread = thread;
            thread.Name = "OcfHostInterfaceRunThread";
            m_runThread.IsBackground = true;
            m_runThread.Start(this);
        }

        private void StopThread()
        {
            if (m_bRunning)
            {
                m_bRunning = false;
                // The flag is cleared before the join; if the thread has not finished within 5000
                // milliseconds it is aborted.
                if (!m_runThread.Join(5000))
                {
                    m_runThread.Abort();
                }
                m_runThread = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool disposing)
        {
            // True releases managed resources, false releases native ones; neither path does both.
            if (disposing)
            {
                ReleaseManaged();
            }
            else
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

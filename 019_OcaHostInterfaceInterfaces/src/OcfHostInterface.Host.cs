using System;
using System.Threading;
using UtilitiesLibrary;

namespace Oca.HostInterface.Interfaces
{
    public sealed partial class OcfHostInterface
    {
        ~OcfHostInterface()
        {
            Dispose(false);
        }

        /// <summary>
        /// Sets the host up with the platform factory and starts its run thread. The four limits
        /// sized the native stack's pools (0 = default); the managed stack has no fixed pools.
        /// </summary>
        public unsafe bool Initialize(OcfHostInterfaceFactory factory, uint limit1, uint limit2, uint limit3, uint limit4)
        {
            if (factory == null)
            {
                throw new ArgumentNullException("factory");
            }
            // A second call returns false and does not start the thread again.
            if (!NativeModule.InitializeHostInterface(m_native, factory.op_Implicit()))
            {
                return false;
            }
            // The thread starts only after the PSK store has been loaded.
            StartThread();
            LogInfo("OcfHostInterface initialized");
            return true;
        }

        public static void SetLogLevel(LogLevel logLevel)
        {
            NativeModule.SetLogLevel(logLevel);
        }

        public static void LogError(string msg, params object[] args)
        {
            LogInternal(LogLevel.Error, null, msg, args);
        }

        public static void LogWarning(string msg, params object[] args)
        {
            LogInternal(LogLevel.Warning, null, msg, args);
        }

        public static void LogInfo(string msg, params object[] args)
        {
            LogInternal(LogLevel.Info, null, msg, args);
        }

        public static void LogTrace(string msg, params object[] args)
        {
            LogInternal(LogLevel.Trace, null, msg, args);
        }

        public unsafe byte[] GetPsk(string identity)
        {
            return NativeModule.GetPsk(m_native, identity);
        }

        public unsafe bool AddPsk(string identity, byte[] psk)
        {
            return NativeModule.AddPsk(m_native, identity, psk, MaximumPskLength);
        }

        public unsafe bool RemovePsk(string identity, byte[] psk)
        {
            return NativeModule.RemovePsk(m_native, identity, psk);
        }

        internal void RaiseLogMessage(LogLevel logLevel, string message)
        {
            raise_LogMessage(this, new LogMessageEventArgs(logLevel, message));
        }

        private static void LogInternal(LogLevel logLevel, string type, string msg, object[] args)
        {
            // Checked before formatting, so filtered messages cost no string.Format.
            if (!NativeModule.IsLogged(logLevel))
            {
                return;
            }
            // Without args, msg is used as-is and its braces need no escaping. With args, literal
            // braces must be doubled.
            string text = args == null || args.Length == 0 ? msg : string.Format(msg, args);
            NativeModule.Log(logLevel, string.IsNullOrEmpty(type) ? text : type + ": " + text);
        }

        private static unsafe void RunOcfHostInterface(object obj)
        {
            var hostInterface = (OcfHostInterface)obj;
            // While the thread runs, log messages are delivered from here, not from the logging thread.
            NativeModule.QueueLogMessages(hostInterface.m_logger, true);
            try
            {
                while (hostInterface.m_bRunning)
                {
                    NativeModule.ProcessEvents(hostInterface.m_logger);
                    // Queued messages wait up to about 100 ms, and a cleared m_bRunning is noticed
                    // within that time.
                    Thread.Sleep(100);
                }
            }
            finally
            {
                // In finally, so leaving queued mode delivers what is left even when a handler
                // throws.
                NativeModule.QueueLogMessages(hostInterface.m_logger, false);
            }
        }

        private void ReleaseManaged()
        {
            // Cleared on every call, even when already disposed.
            if (this == s_singleton)
            {
                s_singleton = null;
            }
            if (!m_bDisposed)
            {
                // Comes before ReleaseNative because the run thread passes m_logger to
                // ProcessEvents as long as m_bRunning is set.
                StopThread();
                ReleaseNative();
            }
            m_bDisposed = true;
        }

        private unsafe void ReleaseNative()
        {
            // The logger goes first; DeleteLogger delivers its queued messages to this owner.
            if (m_logger != null)
            {
                NativeModule.DeleteLogger(m_logger);
                m_logger = null;
            }
            if (m_native != null)
            {
                NativeModule.DeleteHostInterface(m_native);
                m_native = null;
            }
        }
    }
}

/*
 * Funnels internal log calls through one helper that tags each message with its level and the
 * calling code's source file and line, then raises the public LogMessage event; with no subscriber
 * nothing happens.
 */
namespace Ixdalin.Omneo.Helpers
{
    using System;

    /// <summary>
    /// Logger class for Omneo Helpers.
    /// </summary>
    public static class OmneoHelpersLogger
    {
        /// <summary>
        /// Log message event.
        /// </summary>
        public static event EventHandler<LogMessageEventArgs> LogMessage;

        internal static void LogError(string message)
        {
            LogInternal(LogLevel.Error, message);
        }

        internal static void LogWarning(string message)
        {
            LogInternal(LogLevel.Warning, message);
        }

        internal static void LogInfo(string message)
        {
            LogInternal(LogLevel.Info, message);
        }

        internal static void LogTrace(string message)
        {
            LogInternal(LogLevel.Trace, message);
        }

        private static void LogInternal(LogLevel logLevel, string message)
        {
            // Frame 2 skips LogInternal and the LogError/LogWarning/LogInfo/LogTrace wrapper, so
            // it points at their caller; calling LogInternal directly would report the wrong
            // frame.
            var stackFrame = new System.Diagnostics.StackTrace(true).GetFrame(2);
            var file = stackFrame?.GetFileName();
            int lineNumber = stackFrame?.GetFileLineNumber() ?? 0;
            LogMessage?.Invoke(null, new LogMessageEventArgs(logLevel, file ?? string.Empty, lineNumber, message));
        }
    }
}

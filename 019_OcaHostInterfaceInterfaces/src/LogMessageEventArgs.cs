/*
 * Carries one log entry's level and text to LogMessage subscribers; only this assembly can
 * construct it, and both values are read-only afterwards.
 */
using System;
using UtilitiesLibrary;

namespace Oca.HostInterface.Interfaces
{
    public class LogMessageEventArgs : EventArgs
    {
        private LogLevel m_logLevel;
        private string m_message;

        internal LogMessageEventArgs(LogLevel logLevel, string message)
        {
            m_logLevel = logLevel;
            m_message = message;
        }

        public LogLevel LogLevel
        {
            get { return m_logLevel; }
        }

        public string Message
        {
            get { return m_message; }
        }
    }
}

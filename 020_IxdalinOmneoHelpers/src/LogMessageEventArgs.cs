using System;

namespace Ixdalin.Omneo.Helpers
{
    /// <summary>
    /// Event data of a log message.
    /// </summary>
    public class LogMessageEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogMessageEventArgs"/> class.
        /// </summary>
        /// <param name="logLevel"></param>
        /// <param name="fileName"></param>
        /// <param name="lineNumber"></param>
        /// <param name="message"></param>
        internal LogMessageEventArgs(LogLevel logLevel, string fileName, int lineNumber, string message)
        {
            // A whitespace-only message is rejected as well, with ArgumentNullException rather
            // than ArgumentException.
            if (string.IsNullOrWhiteSpace(message))
            {
                throw new ArgumentNullException("message");
            }

            // Local time at construction of the event data, not when the logged event happened.
            LogTime = DateTime.Now;
            LogLevel = logLevel;
            // FileName and LineNumber are stored as given, with no check, so they may be null or
            // zero.
            FileName = fileName;
            LineNumber = lineNumber;
            Message = message;
        }

        /// <summary>
        /// Gets the log time.
        /// </summary>
        /// <value>The log time.</value>
        public DateTime LogTime { get; }

        /// <summary>
        /// Gets the log level.
        /// </summary>
        /// <value>The log level.</value>
        public LogLevel LogLevel { get; }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName { get; }

        /// <summary>
        /// Gets the line number.
        /// </summary>
        /// <value>The line number.</value>
        public int LineNumber { get; }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; }
    }
}

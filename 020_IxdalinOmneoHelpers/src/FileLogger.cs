using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Ixdalin.Omneo.Helpers
{
    /// <summary>
    /// Thread safe implementation of Text Logger to different channel.
    /// </summary>
    public class FileLogger
    {
        #region Constants

        /// <summary>
        /// Maximum number of log files to keep
        /// </summary>
        private const int MAX_LOGS = 10;

        /// <summary>
        /// The maximum log file size in Bytes.
        /// </summary>
        private const long MAX_LOGFILE_SIZE = 1024 * 1024 * 100;

        /// <summary>
        /// The output log file extension
        /// </summary>
        private const string OCA_LOG_FILE_EXTENSION = ".txt";

        #endregion // Constants

        #region Member Variables

        /// <summary>
        /// File stream writer.
        /// </summary>
        private TextWriter m_textWriter;

        /// <summary>
        /// Guards access to the text writer.
        /// </summary>
        private readonly object m_writerLock = new object();

        #endregion // Member Variables

        /// <summary>
        /// Gets the log location.
        /// </summary>
        /// <value>The log location.</value>
        public string LogLocation { get; }

        /// <summary>
        /// Gets the log prefix.
        /// </summary>
        /// <value>The log prefix.</value>
        public string LogPrefix { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileLogger"/> class.
        /// </summary>
        /// <param name="logLocation">Location of files.</param>
        /// <param name="logPrefix">File prefix.</param>
        public FileLogger(string logLocation, string logPrefix)
        {
            LogLocation = logLocation;
            LogPrefix = logPrefix;

            // The first log file is opened here. If that fails with an IOException, the writer
            // stays null and every message is dropped.
            m_textWriter = CreateTextWriter();
        }

        /// <summary>
        /// Adds a message to the log file
        /// </summary>
        /// <param name="message"></param>
        public void AddLogMessage(string message)
        {
            // A null writer means the file could not be opened or Shutdown was called, and
            // messages are then silently discarded.
            lock (m_writerLock)
            {
                if (m_textWriter != null)
                {
                    m_textWriter.WriteLine(message);

                    // if the file is getting to big then shut it down, add one and start up the new one
                    if (((StreamWriter)m_textWriter).BaseStream.Length > MAX_LOGFILE_SIZE)
                    {
                        // The size is checked after the write, so a file can exceed the
                        // 104,857,600-byte limit by one message. BaseStream.Length includes the last
                        // line only because AutoFlush pushes each line to the stream.
                        m_textWriter.Close();
                        m_textWriter = CreateTextWriter();
                    }
                }
            }
        }

        /// <summary>
        /// Shutdowns this instance.
        /// </summary>
        public void Shutdown()
        {
            lock (m_writerLock)
            {
                if (m_textWriter != null)
                {
                    m_textWriter.Close();
                    m_textWriter = null;
                }
            }
        }

        /// <summary>
        /// Creates the text writer.
        /// </summary>
        /// <returns></returns>
        private TextWriter CreateTextWriter()
        {
            // Pruning runs before the new file exists. Up to MAX_LOGS older files therefore remain
            // alongside the new one, which makes at most 11 matching files.
            FlushLogHistory();

            TextWriter tw = null;

            // Each file is named with the prefix followed by DateTime.Now.Ticks. Compared as
            // numbers, the names then sort by creation time, and GetSortedLogFiles relies on that.
            try
            {
                if (!Directory.Exists(LogLocation))
                {
                    Directory.CreateDirectory(LogLocation);
                }

                // path to the file we want to use as the output file
                tw = new StreamWriter(
                    System.IO.Path.Combine(
                        LogLocation,
                        LogPrefix + DateTime.Now.Ticks.ToString(NumberFormatInfo.InvariantInfo) + OCA_LOG_FILE_EXTENSION),
                    true);

                ((StreamWriter)tw).AutoFlush = true;
            }
            catch (IOException)
            {
                // essentially we can't log this but hey... we might be able to log it file.
                tw = null;
            }

            return tw;
        }

        /// <summary>
        /// Flush the log history
        /// </summary>
        private void FlushLogHistory()
        {
            var logFiles = GetSortedLogFiles(LogLocation, LogPrefix);

            while (logFiles.Count > MAX_LOGS)
            {
                if (File.Exists(logFiles[0]))
                {
                    try
                    {
                        File.Delete(logFiles[0]);
                    }
                    catch
                    {
                        // don't crash trying to delete the file
                    }
                }

                // The entry is removed from the list even when deletion fails, so the loop always
                // ends.
                logFiles.RemoveAt(0);
            }
        }

        /// <summary>
        /// Get a list of file names sorted by date cdreated
        /// </summary>
        /// <returns>List of file paths</returns>
        private static List<string> GetSortedLogFiles(string location, string prefix)
        {
            // Returns paths oldest first, or an empty list when the folder does not exist.
            var files = new List<string>();

            var list = new List<ulong>();

            if (Directory.Exists(location))
            {
                // First search for all files
                foreach (string file in
                         Directory.GetFiles(location,
                                            string.Format(CultureInfo.InvariantCulture, "*{0}", OCA_LOG_FILE_EXTENSION)))
                {
                    string name = System.IO.Path.GetFileNameWithoutExtension(file);
                    // A file is skipped when the text left after removing the prefix is not an
                    // unsigned number.
                    if (!string.IsNullOrEmpty(prefix))
                    {
                        name = name.Replace(prefix, string.Empty);
                    }
                    try
                    {
                        ulong time = System.Convert.ToUInt64(name, CultureInfo.InvariantCulture);
                        list.Add(time);
                    }
                    catch (FormatException)
                    {
                    }
                    catch (OverflowException)
                    {
                    }
                }

                // This is a numeric sort, so tick counts of different lengths still come out in
                // order, which a sort by name would not guarantee.
                list.Sort();
                
                // This part is really hacky but it is quick.
                foreach (ulong time in list)
                {
                    files.Add(string.Format(CultureInfo.InvariantCulture, @"{0}\{1}{2}{3}",
                                             location, prefix, time, OCA_LOG_FILE_EXTENSION));
                }
            }

            return files;
        }
    }
}
